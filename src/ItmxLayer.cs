using UnityEngine;

/// <summary>
/// InstanceTable.onLayers handler: returns the layer's parent, or null to leave it to the next one.
/// </summary>
public interface ItmxLayer
{
    Transform onTmxLayer(InstanceManager manager, Transform parent, TMX.Layer lData);
}
