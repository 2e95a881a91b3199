/*
 * Per-level registry that the placers fill: layers, lines, hide areas and water rectangles, plus
 * the glow value. clear empties the lists, and onInitiLevel passes the rectangles to the water
 * component.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanceMap : MonoBehaviour
{
    public bool useKey;
    public List<Transform> layers = new List<Transform>();
    public List<InstanceLine> lines = new List<InstanceLine>();
    public List<InstanceHide> hides = new List<InstanceHide>();

    [Header("References")]
    public InstanceWater instWater;
    public float glowValue = 0.9f;
    public List<Vector4> waterRects = new List<Vector4>();
    public bool saveHide = true;

    #region - public -
    public void onInitiLevel()
    {
        instWater.onInitiLevel(waterRects, glowValue);
    }

    public void clear()
    {
        layers.Clear();
        lines.Clear();
        waterRects.Clear();
        hides.Clear();
    }

    /// <summary>
    /// Each rect is (left, top, right, bottom), and the edges count as inside. For example, (0, 5,
    /// 4, 1) contains (4, 1).
    /// </summary>
    public bool waterBounds(Vector3 pos)
    {
        foreach (Vector4 r in waterRects)
            if (pos.x >= r.x && pos.y <= r.y && pos.x <= r.z && pos.y >= r.w)
                return true;
        return false;
    }
    #endregion

}
