/*
 * Serializable description of one placed tile: its id, a rotation, and horizontal and vertical
 * flips, with Clone returning a new instance holding the same values.
 */
using System;

[Serializable]
public class TileInstance
{
	public enum Rotation
	{
		r0,
		r90,
		r80,
		r270
	}
	public int id;
	public TileInstance.Rotation rotation;
	public bool flippedHorizontally;
	public bool flippedVertically;
	/// <summary>
	/// A new instance defaults to no rotation and no flipping.
	/// </summary>
	public TileInstance(int id)
	{
		this.id = id;
		this.rotation = TileInstance.Rotation.r0;
		this.flippedHorizontally = (this.flippedVertically = false);
	}
	public TileInstance(int id, TileInstance.Rotation rotation, bool flippedHorizontally, bool flippedVertically)
	{
		this.id = id;
		this.rotation = rotation;
		this.flippedHorizontally = flippedHorizontally;
		this.flippedVertically = flippedVertically;
	}
	public TileInstance Clone()
	{
		return new TileInstance(this.id, this.rotation, this.flippedHorizontally, this.flippedVertically);
	}
}
