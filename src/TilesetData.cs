using UnityEngine;

/// <summary>
/// The sprites of each map tileset; InstanceManager matches a map's tileset by the end of its source path.
/// </summary>
[CreateAssetMenu()]
public class TilesetData : ScriptableObject
{
	public TilesetSprite[] tilesets;
}
