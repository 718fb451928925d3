// The menu scene 02_Start, built in code.
using UnityEngine;

public static partial class Scenes
{
	static void Menu()
	{
		Common();
	}
}
