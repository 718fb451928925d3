// Stand-in for NGUI's UICamera and NGUITools: no raycasts; the host routes clicks with UICamera.Click.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public bool useMouse = true;
	public bool useController = true;
	public static GameObject selectedObject;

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

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0; i < t.childCount; i++) Activate(t.GetChild(i));
	}
}
