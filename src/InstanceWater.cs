/*
 * Handles map objects typed "water…". A sized object not marked "trigger" adds a (left, top,
 * right, bottom) rect to the map and to the water material. An object not marked "rect" gets a
 * trigger collider. onInitiLevel sets the glow on both materials and fills three bounds slots.
 */
using System;
using System.Collections.Generic;
using TMX;
using UnityEngine;

public class InstanceWater : MonoBehaviour, ItmxObject
{
    public Material matGlow;
    public Material matWater;
    public BoxCollider2D prefBox;
    public PolygonCollider2D prefPoly;

    #region - public -
    public bool onTmxObject(InstanceManager manager, Transform parent, TMX.Object oData)
    {
        if (oData.type == null || !oData.type.StartsWith("water")) return false;

        // recalc rect to water layers render
        if (oData.width > 0 && oData.height > 0 && !oData.type.Contains("trigger"))
        {
            Vector4 v = new Vector4(oData.x, oData.y, oData.x + oData.width, oData.y - oData.height);
            manager.instanceMap.waterRects.Add(v);
            // The slot number is the new list count, so the first rect goes to _WaterBounds1.
            matWater.SetVector("_WaterBounds" + manager.instanceMap.waterRects.Count, v);
        }

        // create water trigger
        if (!oData.type.Contains("rect"))
        {
            InstanceTable.instantiateCollider(parent, oData, prefBox, prefPoly);
        }
        return true;
    }
    public void onInitiLevel(List<Vector4> waterRects, float glowValue)
    {
        matGlow.SetFloat("_GlowValue", glowValue);
        matWater.SetFloat("_GlowValue", glowValue);
        for (int k = 1; k <= 3; k++)
        {
            // With one rect, slots 2 and 3 get zero; any rect beyond the third is not sent.
            if (waterRects.Count >= k)
                matWater.SetVector("_WaterBounds" + k, waterRects[k - 1]);
            else
                matWater.SetVector("_WaterBounds" + k, Vector4.zero);
        }
    }
    #endregion
}
