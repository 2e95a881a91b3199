using UnityEngine;

/// <summary>
/// One tileset: source is the end of the .tsx path, sprites[gid - firstgid] is a tile.
/// </summary>
[System.Serializable]
public class TilesetSprite
{
	public string source;
	public Sprite[] sprites;
}
