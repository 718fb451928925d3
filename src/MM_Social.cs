/*
 * Grants one-time social rewards. Each action runs only while its bandana is hidden and its
 * PlayerPrefs flag is 0. It then opens the Facebook or Twitter page, sets the flag to 1, adds
 * skulls and shows the bandana a second later. Start restores the bandanas from the same flags, so
 * a reward is not repeated in later sessions.
 */
using UnityEngine;
using System.Collections;

public class MM_Social : MonoBehaviour
{
	public GameObject FacebookLikeUsBandana;
	public GameObject FacebookPostAboutUsBandana;
	public GameObject TwitterFollowUsBandana;
	public GameObject TwitterTwittAboutUsBandana;
	
	public string twiterText = "I'm playing Deadlings! Play now for brainy, deadly hilarious fun! #zombie #deadlings http://tinyurl.com/op2wdtr";
	
	void Start()//sprawdzenie czy jestem jeszcze na jakiś social
	{
		// GetInt returns 0 for a missing key, so a first run shows no bandanas.
		if (PlayerPrefs.GetInt("faceBookLike") == 1) 
		{
			FacebookLikeUsBandana.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("facebookPostAboutUs") == 1) 
		{
			FacebookPostAboutUsBandana.SetActive(true);
		}
		
		// Some keys differ from their field names. Start and each action method must use the same
		// key string, or the bandana shown and the reward gate will disagree.
		if (PlayerPrefs.GetInt("twitterTwittAboutUsBandana") == 1) 
		{
			TwitterTwittAboutUsBandana.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("twitterFollowUsBandana") == 1) 
		{
			TwitterFollowUsBandana.SetActive(true);
		}
	}
	
	public void FacebookLikeUs()
	{
		if (!FacebookLikeUsBandana.activeSelf && PlayerPrefs.GetInt("faceBookLike") == 0)
		{
			Game_Manager.Instance().flurryFacebookLike();
			Application.OpenURL ("https://pl-pl.facebook.com/ixsaza");
			PlayerPrefs.SetInt("faceBookLike", 1);
			// Like and follow give 3 skulls, and the two posting actions give 5.
			Game_Manager.AddSkulls(3);
			StartCoroutine(DelayBandanaShow (FacebookLikeUsBandana));
		}
	}
	
	public void FacebookPostAboutUs()
	{
		if (!FacebookPostAboutUsBandana.activeSelf && PlayerPrefs.GetInt("facebookPostAboutUs") == 0)
		{
			Game_Manager.Instance().flurryFacebook();
			Application.OpenURL ("https://pl-pl.facebook.com/ixsaza");
			Game_Manager.AddSkulls(5);
			PlayerPrefs.SetInt("facebookPostAboutUs", 1);
			StartCoroutine(DelayBandanaShow (FacebookPostAboutUsBandana));
		}
	}
	
	public void TwitterFollowUs()
	{
		if (!TwitterFollowUsBandana.activeSelf && PlayerPrefs.GetInt("twitterFollowUsBandana") == 0) 
		{
			
			Game_Manager.Instance().flurryTweetFollow();
			Application.OpenURL ("https://twitter.com/IxsaZa");
			PlayerPrefs.SetInt("twitterFollowUsBandana", 1);
			
			StartCoroutine(DelayBandanaShow (TwitterFollowUsBandana));
			Game_Manager.AddSkulls(3);
			Debug.Log("Dziala");
		}
	}
	
	public void TwitterTwittAboutUs()
	{
		if (!TwitterTwittAboutUsBandana.activeSelf && PlayerPrefs.GetInt("twitterTwittAboutUsBandana") == 0)
		{
		
			
			Application.OpenURL ("https://twitter.com/IxsaZa");
			Game_Manager.Instance().flurryTweet();
			Game_Manager.AddSkulls(5);
			PlayerPrefs.SetInt("twitterTwittAboutUsBandana", 1);
			StartCoroutine(DelayBandanaShow (TwitterTwittAboutUsBandana));
		}
	}
	
	void TwitterPostPublish(bool b)
	{
		Debug.Log("BBBBBB " + b);
	}
	
	/// <summary>
	/// The bandana appears and MM_Manager's info panel refreshes after one second. During that
	/// wait, the flag already set to 1 blocks a second tap.
	/// </summary>
	IEnumerator DelayBandanaShow(GameObject go)
	{
		yield return new WaitForSeconds(1.0f);
		go.SetActive(true);
		MM_Manager.Instance().InfoPanel();
	}
}
