// Stand-in for NGUI's Localization: holds the current language (no dictionaries are loaded).
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInst;
	public string currentLanguage = "English";

	/// The scene's Localization, or a new one on a kept object "_Localization", as NGUI does.
	public static Localization instance
	{
		get
		{
			if (mInst == null)
			{
				mInst = FindObjectOfType(typeof(Localization)) as Localization;
				if (mInst == null)
				{
					GameObject go = new GameObject("_Localization");
					DontDestroyOnLoad(go);
					mInst = go.AddComponent<Localization>();
				}
			}
			return mInst;
		}
	}
}
