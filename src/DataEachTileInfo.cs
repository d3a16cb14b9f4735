/*
 * Holds one tile's grid coordinates and the combine item placed on it.
 */
using UnityEngine;

public class DataEachTileInfo {
	public int tileX;
	public int tileY;
	public CombineItem item;

	public DataEachTileInfo () {

	}
}
