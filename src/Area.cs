/*
 * Holds a tile grid's size settings and its Node map. ResetMap clears every node in that range for
 * a new search, and does nothing when map is null.
 */
using UnityEngine;
[System.Serializable]
public class Area {
	[HideInInspector]
	public Node[,] map;
	public int tilesInX;
	public int tilesInZ;
	public int tileSize;
	public float height;

    public Area(int _tilesInX, int _tilesInZ, int _tileSize, float _height) {
        tilesInX = _tilesInX;
        tilesInZ = _tilesInZ;
        tileSize = _tileSize;
        height = _height;
    }

	public void ResetMap () {
		if (map == null) 
		{
			return;
		}
	
		for (int x = 0; x < tilesInX; x++) 
		{
			for (int z = 0; z < tilesInZ; z++) 
			{
				// Only state and parent are reset, and walkable is left as it is. Each cell within
				// tilesInX by tilesInZ must hold a Node.
				map[x,z].state = State.Clear;
				map[x,z].parent = null;

			}
		}
	}
}
