using UnityEngine;

/// <summary>
/// Path of a moving platform, made from a map polyline (or polygon) object whose type starts with
/// "line": points[0] and points[1] sit on its first and last points. InstancePlatform links to the
/// line starting at its position.
/// </summary>
public class InstanceLine : MonoBehaviour, ItmxObject
{
    public Transform[] points;
    public bool on;

    #region - public -
    public bool onTmxObject(InstanceManager manager, Transform parent, TMX.Object oData)
    {
        if (oData.type == null || !oData.type.StartsWith("line") || oData.polygon == null)
            return false;

        InstanceLine instance = Instantiate(this, new Vector3(oData.x, oData.y, parent.position.z), Quaternion.identity, parent);
        instance.name = oData.type + " (" + oData.id + ")";
        // Polygon points are relative to the object's x, y.
        Vector2[] v = oData.polygon.values;
        instance.points = new Transform[] { instance.newPoint("p1", v[0]), instance.newPoint("p2", v[v.Length - 1]) };
        // A type ending in ".on" (e.g. "line.on") runs from the start; plain "line" waits for the hero.
        instance.on = oData.type.EndsWith(".on");
        manager.instanceMap.lines.Add(instance);
        return true;
    }
    #endregion

    #region - private -
    Transform newPoint(string name, Vector2 offset)
    {
        Transform point = InstanceManager.newObj(name, transform);
        point.position = transform.position + (Vector3)offset;
        return point;
    }
    #endregion
}
