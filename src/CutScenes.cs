using UnityEngine;
using System.Collections;

public class CutScenes : MonoBehaviour
{
	SmoothMoves.BoneAnimation anim;
	AsyncOperation async = null;
	public GameObject loading;

	// Use this for initialization
	void Start ()
	{
		loading.SetActive(false);
		//Set refence to BoneAnimation component
		anim = GetComponentInChildren<SmoothMoves.BoneAnimation>();

		//Register our UserTrigger delegate to get notifications of BSM user events
		anim.RegisterUserTriggerDelegate(UserTrigger);
		StartLoading();
	}

	public void StartLoading()
	{
		StartCoroutine (
		"load");
	}

	/// <summary>
	/// Preloads scene index 3 but holds its activation until the EndIntro trigger or ActivateScene.
	/// </summary>
	IEnumerator load()
	{
		async = Application.LoadLevelAsync(3);
		async.allowSceneActivation = false;
		yield return async;
	}

	public void ActivateScene()
	{
		async.allowSceneActivation = true;
	}

	public void UserTrigger(SmoothMoves.UserTriggerEvent triggerEvent)
	{
		switch(triggerEvent.tag)
		{
			// The animation's EndIntro user event shows the loading object and lets the held scene
			// activate.
			case "EndIntro":
				loading.SetActive(true);	
				async.allowSceneActivation = true;	
				break;
		}
	}
}
