// One builder for every level scene Level_WWLL and Level_WWLLdm.
using UnityEngine;

public static partial class Scenes
{
	static void Level(string name)
	{
		Common();
	}
}
