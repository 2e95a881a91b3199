using UnityEngine;

namespace TMX
{
    /// <summary>
    /// Points of a polygon or polyline, relative to its object, in world units with y up.
    /// </summary>
    public class Polygon
    {
        public Vector2[] values;
    }
}
