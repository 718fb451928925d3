/*
 * A serializable pair of strings, so Unity can store arrays of them with the components that hold
 * them.
 */
using UnityEngine;

[System.Serializable]
public class UniTileProperty
{
	public string key;
	public string value;
}
