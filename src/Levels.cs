/*
 * Stores a level's finish, brain and gold-time flags and its id.
 */
using System;
using UnityEngine;

[Serializable]
public class Levels : MonoBehaviour
{
	public bool isFinish;
	public bool isBrainMax;
	public bool isGoldTime;
	public int id = -1;


	public Levels()
	{
	}
}
