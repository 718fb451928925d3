// Stand-in for the UniTile tile-map package's tile entry (plain data; the game reads none of its members).
[System.Serializable]
public class UniTileTile { }
