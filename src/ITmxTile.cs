/// <summary>
/// InstanceTable.onTiles handler: returns true when it consumed the tile.
/// </summary>
public interface ITmxTile
{
    bool onTmxTile(InstanceManager manager, TileData tData);
}
