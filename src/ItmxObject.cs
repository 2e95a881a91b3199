using UnityEngine;

/// <summary>
/// InstanceTable.onObjects/onTileObjects handler: returns true when it consumed the map object.
/// </summary>
public interface ItmxObject
{
    bool onTmxObject(InstanceManager manager, Transform parent, TMX.Object oData);
}
