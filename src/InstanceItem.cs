/*
 * Collectible placed from map tiles: a coin, key, cap or heart. Each clone takes the tile's id,
 * and Start removes the clone when that id is already in SavePoint's saved events. When a
 * GetHitItem that accepts the item touches it, the item marks itself picked and runs its type's
 * sound or effect. It then records a pending event, shows its hit effect and deactivates itself.
 */
using TMX;
using UnityEngine;

public class InstanceItem : MonoBehaviour, ITmxTile, ICollectItem, IUnicId
{

    public Sprite tile;
    public Vector3 offset;
    public Sprite[] ignoreTiles;

    [Header("Item")]
    public uint _unicId;
    public TCollectItem _type;
    public GameObject hit;
    public int _coins = 1;
    bool bPicked;

    public void Start()
    {
        if (SavePoint.contains(unicId))
            Destroy(gameObject);
    }

    #region - public -
    public bool onTmxTile(InstanceManager manager, TileData tData)
    {
        if (tile == tData.tile)
        {
            InstanceItem instance = Instantiate(this, tData.pos + offset, Quaternion.identity, tData.parent);
            instance.unicId = tData.unicId;
            return true;
        }
        return InstanceTile.listIgnore(ignoreTiles, tData.tile);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // bPicked blocks a repeat collection from further trigger contacts.
        if (bPicked) return;
        GetHitItem item = col.GetComponent<GetHitItem>();
        if (item != null && item.collectItem(this))
        {
            bPicked = true;

            if (type == TCollectItem.coin)
                collectCoin();
            else if (type == TCollectItem.key)
                collectKey();
            else if (type == TCollectItem.cap)
                collectCap();
            else if (type == TCollectItem.heart)
                collectHeart();
        }
    }

    public uint unicId { get { return _unicId; } set { _unicId = value; } }
    public TCollectItem type { get { return _type; } }
    public int coins { get { return _coins; } }

    public void collectCoin()
    {
        GameAssets.playSfx(AssetsTable.sfxCoin, 0.7f);
        collect();
    }

    public void collectKey()
    {
        GameAssets.playSfx(AssetsTable.sfxCoin, 0.7f);
        collect();
    }

    public void collectCap()
    {
        collect();
    }

    public void collectHeart()
    {
        StatsCurrent.setUseLife();
        GameAssets.playSfx(PlayerTable.sfxHeart, 0.6f);
        collect();
    }
    #endregion

    #region - private -
    void collect()
    {
        // This is only a pending event. A reload of the same map drops it unless SavePoint.save
        // ran first.
        SavePoint.addEvent(unicId);
        // Unparenting keeps the hit effect visible after the item is deactivated; the effect is
        // destroyed 0.1 s later.
        hit.transform.parent = null;
        hit.SetActive(true);
        Destroy(hit, 0.1f);
        gameObject.SetActive(false);
    }
    #endregion

}
