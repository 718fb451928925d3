/*
 * Declares four anchor corners used when resizing.
 */
using UnityEngine;

public enum UniTileResizeMode 
{
	ANCHOR_BOTTOM_LEFT,
	ANCHOR_BOTTOM_RIGHT,
	ANCHOR_TOP_LEFT,
	ANCHOR_TOP_RIGHT
}
