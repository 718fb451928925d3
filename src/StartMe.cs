/*
 * Menu component that shows a loading object and then loads a scene by build index, with each
 * LevelN or LevelBN method tied to one fixed index. Awake resets the time scale when the component
 * loads. No method checks that the index exists in the build, and each one calls SetActive on
 * loading, so that field must be assigned.
 */
using UnityEngine;

public class StartMe : MonoBehaviour 
{
	public GameObject loading;
    void Awake()
    {
        // Restores normal time flow when this scene starts, in case a previous scene changed
        // Time.timeScale.
        Time.timeScale = 1;
    }

    /// <summary>
    /// From Level1 to Level10 the build index is one above the level number: Level1 loads index 2
    /// and Level10 loads index 11.
    /// </summary>
    void Level1 () 
    {
		this.loading.SetActive(true);
        Application.LoadLevel(2);
        
	}

    void Level2 ()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(3);
	}

	void Level3 ()
	{
		this.loading.SetActive(true);
        Application.LoadLevel(4);
	}
    void Level4()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(5);
    }
    void Level5()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(6);
    }
    void Level6()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(7);
    }
    void Level7()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(8);
    }
    void Level8()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(9);
    }
    void Level9()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(10);
    }
    void Level10()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(11);
    }
    /// <summary>
    /// The B methods continue the index sequence after Level10: LevelB1 loads index 12, up to
    /// LevelB5 at index 16.
    /// </summary>
    void LevelB1()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(12);
    }
    void LevelB2()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(13);
    }
    void LevelB3()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(14);
    }
    void LevelB4()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(15);
    }
    void LevelB5()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(16);
    }
    /// <summary>
    /// Numbering resumes at Level16, which loads index 17, up to Level25 at index 26.
    /// </summary>
    void Level16()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(17);
    }
    void Level17()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(18);
    }
    void Level18()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(19);
    }
    void Level19()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(20);
    }
    void Level20()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(21);
    }
    void Level21()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(22);
    }
    void Level22()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(23);
    }
    void Level23()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(24);
    }
    void Level24()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(25);
    }
    void Level25()
    {
		this.loading.SetActive(true);
        Application.LoadLevel(26);
    }
}
