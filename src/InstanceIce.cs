/*
 * Turns each map object whose type starts with "ice" into a collider built from the box or polygon
 * prefab; all other objects return false.
 */
using System;
using TMX;
using UnityEngine;
using UnityEngine.UI;

public class InstanceIce : MonoBehaviour, ItmxObject
{

    public BoxCollider2D prefBox;
    public PolygonCollider2D prefPoly;

    #region - public -
    public bool onTmxObject(InstanceManager obj, Transform parent, TMX.Object oData)
    {
        if (oData.type == null || !oData.type.StartsWith("ice"))
            return false;

        InstanceTable.instantiateCollider(parent, oData, prefBox, prefPoly);
        return true;
    }
    #endregion

}
