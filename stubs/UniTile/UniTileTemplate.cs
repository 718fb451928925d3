// Stand-in for the UniTile tile-map package's tile template (plain data; the game reads none of its members).
[System.Serializable]
public class UniTileTemplate { }
