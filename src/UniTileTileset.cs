/*
 * Holds a tileset's tile array and template array; templates starts as an empty array rather than
 * null.
 */
using UnityEngine;

public class UniTileTileset : MonoBehaviour
{
	public UniTileTile[] tiles;
	public UniTileTemplate[] templates = new UniTileTemplate[0];
}
