// Stand-in for NGUI's UICamera and NGUITools: no raycasts; the host routes clicks with UICamera.Click; the controller moves and submits the selection.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public bool useMouse = true;
	public bool useController = true;
	static GameObject mSel;

	/// The selected object: a change sends OnSelect(false) to the old one and OnSelect(true) to the new.
	public static GameObject selectedObject
	{
		get { return mSel; }
		set
		{
			if (mSel == value) return;
			GameObject old = mSel;
			mSel = value;
			if (old) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
			if (value) value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
		}
	}
	int mHorizontal, mVertical;

	/// The scene's UICamera (this game's addition to NGUI).
	public static UICamera Instance() { return FindObjectOfType(typeof(UICamera)) as UICamera; }

	/// Host API: the player presses (true) or releases (false) go. Pressing selects it, as NGUI does.
	/// An inactive object, or one whose collider is disabled, can't be hit and gets nothing.
	public static bool Press(GameObject go, bool pressed)
	{
		if (!CanHit(go)) return false;
		if (pressed) selectedObject = go;
		go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
		return true;
	}

	/// Host API: the player clicks go: OnPress(true), OnPress(false), then OnClick, as NGUI sends them.
	public static bool Click(GameObject go)
	{
		if (!Press(go, true)) return false;
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	/// While useController is on: a push of the Horizontal or Vertical axis past 0.75 sends OnKey (an arrow)
	/// to the selected object, once a push; the submit (Return, or the pad's Jump) clicks it when released.
	void Update()
	{
		if (!useController) return;
		if ((Input.GetKeyUp(KeyCode.Return) || Input.GetButtonUp("Jump")) && selectedObject && selectedObject.activeInHierarchy) Click(selectedObject);
		int vertical = Push("Vertical", ref mVertical), horizontal = Push("Horizontal", ref mHorizontal);
		if (vertical != 0) Notify(vertical > 0 ? KeyCode.UpArrow : KeyCode.DownArrow);
		if (horizontal != 0) Notify(horizontal > 0 ? KeyCode.RightArrow : KeyCode.LeftArrow);
	}

	/// 1 or -1 in the frame the axis goes past 0.75 that way, else 0.
	static int Push(string axis, ref int last)
	{
		float v = Input.GetAxis(axis);
		int now = v > 0.75f ? 1 : v < -0.75f ? -1 : 0, step = now != last ? now : 0;
		last = now;
		return step;
	}

	static void Notify(KeyCode key)
	{
		if (selectedObject) selectedObject.SendMessage("OnKey", key, SendMessageOptions.DontRequireReceiver);
	}

	static bool CanHit(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) { Debug.Log("UICamera: " + (go == null ? "null" : go.name) + " is not active"); return false; }
		Collider c = go.collider;
		if (c != null && !c.enabled) { Debug.Log("UICamera: the collider of " + go.name + " is disabled"); return false; }
		return true;
	}
}

public static class NGUITools
{
	/// Activates go and, when none of its children is active, its children too (NGUI's rule); deactivates go alone.
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		if (state) Activate(go.transform); else go.SetActive(false);
	}

	/// How the widgets tell their receiver: function(arg), sent when both are set.
	internal static void Notify(GameObject receiver, string function, object arg)
	{
		if (receiver != null && !string.IsNullOrEmpty(function))
			receiver.SendMessage(function, arg, SendMessageOptions.DontRequireReceiver);
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0; i < t.childCount; i++) Activate(t.GetChild(i));
	}
}
