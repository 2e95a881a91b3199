/*
 * Builds a ladder from each map object typed "ladder…". The ladder is centred on the object's
 * rectangle, its box collider is stretched to the object's height, and its platform is moved to
 * the object's top edge.
 */
using System;
using TMX;
using UnityEngine;

public class InstanceLadder : MonoBehaviour, ItmxObject, ILadder
{
    public Collider2D _platform;

    #region - public -
    public bool onTmxObject(InstanceManager obj, Transform parent, TMX.Object oData)
    {
        if (oData.type == null || !oData.type.StartsWith("ladder"))
            return false;

        // y is the top edge, so the centre is x plus half the width and y minus half the height.
        // For example, x 2, y 10, width 1, height 4 gives (2.5, 8).
        Vector3 pos = new Vector3(oData.x + oData.width / 2, oData.y - oData.height / 2, parent.position.z);
        InstanceLadder instance = Instantiate(this, pos, Quaternion.identity, parent);
        instance.setData(oData);
        return true;
    }

    public Collider2D platform { get { return _platform; } }
    #endregion

    #region - private -
    void setData(TMX.Object oData)
    {
        name = oData.type + " (" + oData.id + ")";

        BoxCollider2D collider = GetComponent<BoxCollider2D>();
        collider.size = new Vector2(collider.size.x, oData.height);

        // set platfom position
        _platform.transform.position = new Vector3(_platform.transform.position.x, oData.y, _platform.transform.position.z);
    }
    #endregion
}
