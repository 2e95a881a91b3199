/// <summary>
/// Extra setup for an object InstanceTile has just placed.
/// </summary>
public interface IInstanceObject
{
    void onInstanceObject(InstanceManager manager, TileData tData);
}
