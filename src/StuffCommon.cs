/*
 * Small value types for tile grids: two coordinate structs that sort row by row, and a record of a
 * new tile id at a position.
 */
using System;
public struct GroupPos : IComparable<GroupPos>
{
	public int x;
	public int y;
	public GroupPos(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
	/// <summary>
	/// Orders by y first, then x: (5,1) sorts before (0,2), and (1,2) before (3,2).
	/// </summary>
	public int CompareTo(GroupPos other)
	{
		int rowOrder = this.y.CompareTo(other.y);
		if (rowOrder != 0)
		{
			return rowOrder;
		}
		return this.x.CompareTo(other.x);
	}
}
public struct TilePos : IComparable<TilePos>
{
	public int x;
	public int y;
	public TilePos(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
	public int CompareTo(TilePos other)
	{
		int rowOrder = this.y.CompareTo(other.y);
		if (rowOrder != 0)
		{
			return rowOrder;
		}
		return this.x.CompareTo(other.x);
	}
}
public struct TileChange
{
	public TilePos pos;
	public int newTile;
	public TileChange(TilePos pos, int newTile)
	{
		this.pos = pos;
		this.newTile = newTile;
	}
	/// <summary>
	/// Overload that builds the TilePos from separate coordinates.
	/// </summary>
	public TileChange(int tileX, int tileY, int newTile)
	{
		this.pos = new TilePos(tileX, tileY);
		this.newTile = newTile;
	}
}
