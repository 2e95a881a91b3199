/*
 * Spawns an enemy clone at each matching map tile and skips tiles on layers whose opacity is in
 * (0, 0.9). It copies the tile id to the clone's IUnicId component and parks the clone in the
 * first enclosing hide area that accepts it.
 */
using TMX;
using UnityEngine;
using UnityEngine.UI;

public class InstanceEnemie : MonoBehaviour, ITmxTile
{
    public Sprite tile;
    public Vector3 offset;
    public Sprite[] ignoreTiles;

    #region - public -
    public bool onTmxTile(InstanceManager manager, TileData tData)
    {
        // Opacity 0, or 0.9 and above, passes. At 0.5 even a matching tile returns false, and the
        // ignore list is never checked.
        if (tData.layer.opacity > 0 && tData.layer.opacity < 0.9f) return false;
        if (tile == tData.tile)
        {
            Vector3 pos = tData.pos + offset;
            InstanceEnemie instance = Instantiate(this, pos, Quaternion.identity, tData.parent);
            (instance.GetComponent(typeof(IUnicId)) as IUnicId).unicId = tData.unicId;
            instance.calcHide(manager.instanceMap);
            return true;
        }
        return InstanceTile.listIgnore(ignoreTiles, tData.tile);
    }
    #endregion

    #region - private -
    void calcHide(InstanceMap map)
    {
        foreach (InstanceHide hide in map.hides)
        {
            Collider2D collider = hide.GetComponent<Collider2D>();
            if (collider.OverlapPoint(transform.position))
                if (hide.tryAndAdd(gameObject))
                    break;
        }
    }
    #endregion
}
