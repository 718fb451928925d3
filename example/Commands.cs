// The typed commands of the example host (see README): a player's clicks, keys and waits.
using System;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	/// <summary>Runs one command line; returns what it prints.</summary>
	public static string Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		// Names may have spaces ("Main Camera", "Mouse ScrollWheel"): the rest of the line, or all of it but its last word.
		string rest = line.Trim().Substring(w[0].Length).Trim();
		int cut = rest.LastIndexOf(' ');
		string name = cut < 0 ? rest : rest.Substring(0, cut).Trim(), last = rest.Substring(cut + 1);
		switch (w[0])
		{
			case "click":
				GameObject clicked = Find(w[1]);
				if (clicked) UICamera.Click(clicked);
				else GUI.Click(rest); // no such object: an OnGUI button of that text, in the next frame
				return "";
			case "send":
				GameObject target = Find(w[1]);
				if (!target) return "no object " + w[1] + "\n";
				if (w.Length > 3) target.SendMessage(w[2], Argument(w[3]));
				else target.SendMessage(w[2]);
				return "";
			case "key":
			case "button":
				if (last == "down" || last == "up") Input.Hold(name, last == "down");
				else Input.Press(rest);
				return "";
			case "axis":
				Input.SetAxis(name, Number(last));
				return "";
			case "set":
				GameObject widget = Find(name);
				if (!widget) return "no object " + name + "\n";
				UIPopupList list = widget.GetComponent<UIPopupList>();
				if (list) list.selection = last; // the player's pick: the list tells its receiver
				else widget.GetComponent<UIScrollBar>().scrollValue = Number(last); // the player's drag: the bar tells its receiver
				return "";
			case "wait":
				Engine.Run(Number(w[1]));
				return "";
			case "print":
				return Print(w[1]) + "\n";
			case "where":
				GameObject placed = Find(rest);
				return (placed ? placed.transform.position.ToString() : "no object " + rest) + "\n";
			case "scene":
				return Application.loadedLevelName + "\n";
			default:
				return "unknown command " + w[0] + "\n";
		}
	}

	static float Number(string a) { return float.Parse(a, CultureInfo.InvariantCulture); }

	static object Argument(string a)
	{
		if (int.TryParse(a, out int i)) return i;
		return a;
	}

	/// <summary>The object NAME in the loaded scenes, active or not.</summary>
	public static GameObject Find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found) return found;
		foreach (Transform t in Resources.FindObjectsOfTypeAll(typeof(Transform)))
			if (t.name == name) return t.gameObject;
		return null;
	}

	/// <summary>What the object NAME shows: a label's text, a sprite's name, a checkbox, the language, else active or not.</summary>
	public static string Print(string name)
	{
		GameObject go = Find(name);
		if (!go) return "no object " + name;
		UILabel label = go.GetComponent<UILabel>();
		if (label) return label.text;
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite) return sprite.spriteName + (go.activeInHierarchy ? "" : " (hidden)");
		UICheckbox box = go.GetComponent<UICheckbox>();
		if (box) return box.isChecked ? "checked" : "unchecked";
		Localization language = go.GetComponent<Localization>();
		if (language) return language.currentLanguage;
		return go.activeInHierarchy ? "active" : "inactive";
	}
}
