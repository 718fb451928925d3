// Stand-in for NGUI's controls (UIButton, UIButtonMessage, UIButtonKeys, UICheckbox, UIPopupList, UIScrollBar): they keep their state and send their messages as NGUI does.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour { }

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send();
	}

	void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }

	/// Sends functionName, with this object as the argument, to target (this object when none is set).
	public void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;
		if (includeChildren)
		{
			foreach (Transform t in target.GetComponentsInChildren<Transform>())
				t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
		else target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButtonKeys : MonoBehaviour
{
	public bool startsSelected;
	public UIButtonKeys selectOnUp, selectOnDown, selectOnLeft, selectOnRight;

	/// Public here (NGUI's is private): selects this button when it starts selected and nothing active is.
	public void OnEnable()
	{
		if (startsSelected && (UICamera.selectedObject == null || !UICamera.selectedObject.activeInHierarchy))
			UICamera.selectedObject = gameObject;
	}

	/// An arrow (UICamera's controller step) selects the neighbour on that side, when there is one.
	void OnKey(KeyCode key)
	{
		UIButtonKeys next = key == KeyCode.UpArrow ? selectOnUp : key == KeyCode.DownArrow ? selectOnDown : key == KeyCode.LeftArrow ? selectOnLeft : key == KeyCode.RightArrow ? selectOnRight : null;
		if (enabled && next != null) UICamera.selectedObject = next.gameObject;
	}
}

public class UICheckbox : MonoBehaviour
{
	public bool startsChecked = true;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool mChecked = true, mStarted;

	public bool isChecked { get { return mChecked; } set { Set(value); } }

	void Start()
	{
		if (eventReceiver == null) eventReceiver = gameObject;
		mChecked = !startsChecked;
		mStarted = true;
		Set(startsChecked);
	}

	void OnClick() { if (enabled) isChecked = !isChecked; }

	/// Before Start only the state is set; after it, a change sends functionName(bool) to eventReceiver.
	void Set(bool state)
	{
		if (!mStarted) { mChecked = state; startsChecked = state; return; }
		if (mChecked == state) return;
		mChecked = state;
		NGUITools.Notify(eventReceiver, functionName, mChecked);
	}
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	string mSelectedItem;

	/// Setting a new item sends functionName(item) to eventReceiver.
	public string selection
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			NGUITools.Notify(eventReceiver, functionName, mSelectedItem);
		}
	}

	/// As NGUI: picks the first item when none is chosen, else sends the chosen one again.
	void Start()
	{
		if (string.IsNullOrEmpty(mSelectedItem)) { if (items.Count > 0) selection = items[0]; }
		else { string s = mSelectedItem; mSelectedItem = null; selection = s; }
	}
}

public class UIScrollBar : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnScrollBar";
	float mScroll;

	/// A new value (clamped to 0..1) sends functionName(this bar) to eventReceiver.
	public float scrollValue
	{
		get { return mScroll; }
		set
		{
			float v = System.Math.Clamp(value, 0f, 1f);
			if (mScroll == v) return;
			mScroll = v;
			NGUITools.Notify(eventReceiver, functionName, this);
		}
	}
}
