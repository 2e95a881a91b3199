/*
 * Generic tile placer: it clones itself at a matching tile, passes the tile id to any IUnicId
 * component, and lets any IInstanceObject component finish its setup.
 */
using UnityEngine;

public class InstanceTile : MonoBehaviour, ITmxTile
{

    public Sprite tile;
    public Vector3 offset;
    public Sprite[] ignoreTiles;

    #region - public -
    public bool onTmxTile(InstanceManager manager, TileData tData)
    {
        if (tile == tData.tile)
        {
            InstanceTile instance = Instantiate(this, tData.pos + offset, Quaternion.identity, tData.parent);
            IUnicId unicId = instance.GetComponent(typeof(IUnicId)) as IUnicId;
            // Both components are optional; a null from the lookup skips that step.
            if (unicId != null) unicId.unicId = tData.unicId;

            IInstanceObject instObj = instance.GetComponent(typeof(IInstanceObject)) as IInstanceObject;
            if (instObj != null) instObj.onInstanceObject(manager, tData);
            return true;
        }
        return listIgnore(ignoreTiles, tData.tile);
    }

    /// <summary>
    /// The other placers share this check. It is true only when the tile is in the list, and a null
    /// list returns false.
    /// </summary>
    public static bool listIgnore(Sprite[] ignoreTiles, Sprite tile)
    {
        for (int k = 0; ignoreTiles != null && k < ignoreTiles.Length; k++)
            if (ignoreTiles[k] == tile) return true;
        return false;
    }
    #endregion
}
