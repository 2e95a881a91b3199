/*
 * Places a mushroom clone at each matching map tile; jump plays its sprite animation.
 */
using TMX;
using UnityEngine;

public class InstanceMushroom : MonoBehaviour, ITmxTile
{

    public Sprite tile;
    public Vector3 offset;
    public Sprite[] ignoreTiles;
    public SpriteAnim sAnim;

    #region - public -
    public bool onTmxTile(InstanceManager obj, TileData tData)
    {
        if (tile == tData.tile)
        {
            Instantiate(this, tData.pos + offset, Quaternion.identity, tData.parent);
            return true;
        }
        // Non-matching tiles return true only when they are listed in ignoreTiles.
        return InstanceTile.listIgnore(ignoreTiles, tData.tile);
    }

    public void jump()
    {
        sAnim.play();
    }
    #endregion
}
