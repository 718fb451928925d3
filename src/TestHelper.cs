/*
 * A debug helper that survives scene loads: pressing X flips Game_Manager's isXboxCon flag, and an
 * on-screen column of buttons loads fixed test scenes by name.
 */
using UnityEngine;
public class TestHelper : MonoBehaviour {

    private void Start() {
        // Kept across scene loads, so the buttons and the X toggle still work after one of them
        // loads a level.
        DontDestroyOnLoad(gameObject);                        
    }

    private void Update() {
        if (Input.GetKeyDown(KeyCode.X)) {
            Game_Manager.Instance().isXboxCon = !Game_Manager.Instance().isXboxCon;
        }
    }

    private void OnGUI() {
        // Buttons are 100 by 40 pixels, stacked at y = 40 × row from the top-left corner, so the
        // twelfth (Level_0107) sits at y = 440; GUI.Button returns true only on the click, which
        // then loads that scene by name.
        if (GUI.Button(new Rect(0, 0, 100, 40), "0101")) {
            Application.LoadLevel("Level_0101");
        }

        if (GUI.Button(new Rect(0, 40, 100, 40), "0102")) {
            Application.LoadLevel("Level_0102");
        }

        if (GUI.Button(new Rect(0, 80, 100, 40), "0103")) {
            Application.LoadLevel("Level_0103");
        }

        if (GUI.Button(new Rect(0, 120, 100, 40), "0105")) {
            Application.LoadLevel("Level_0105");
        }

        if (GUI.Button(new Rect(0, 160, 100, 40), "0109")) {
            Application.LoadLevel("Level_0109");
        }

        if (GUI.Button(new Rect(0, 200, 100, 40), "0201")) {
            Application.LoadLevel("Level_0201");
        }

        if (GUI.Button(new Rect(0, 240, 100, 40), "0202")) {
            Application.LoadLevel("Level_0202");
        }

        if (GUI.Button(new Rect(0, 280, 100, 40), "0203")) {
            Application.LoadLevel("Level_0203");
        }

        if (GUI.Button(new Rect(0, 320, 100, 40), "0206")) {
            Application.LoadLevel("Level_0206");
        }

        if (GUI.Button(new Rect(0, 360, 100, 40), "0301")) {
            Application.LoadLevel("Level_0301");
        }

        if (GUI.Button(new Rect(0, 400, 100, 40), "0305")) {
            Application.LoadLevel("Level_0305");
        }

        if (GUI.Button(new Rect(0, 440, 100, 40), "0107")) {
            Application.LoadLevel("Level_0107");
        }
    }
}
