/*
 * Breakable box placed from map tiles. onTmxTile clones the prefab at a matching tile, and for a
 * treasure box flags the hide area that encloses it. Start consults SavePoint: a box already
 * broken is removed, and a treasure box re-drops its cap unless the cap id (unicId + 4) is saved.
 * An unbroken treasure box whose cap was saved is swapped for a plain box. onDie flashes the hit
 * object. Then explosion records a pending event, drops three coins and, for treasure, the cap.
 */
using TMX;
using UnityEngine;

public class InstanceBox : MonoBehaviour, ITmxTile, IStatus, IUnicId
{

    public TypeBox type;
    public Sprite tile;
    public Vector3 offset;
    public Sprite[] ignoreTiles;
    [Header("Box")]
    public uint _unicId;
    public GameObject hit;

    // Use this for initialization
    void Start()
    {
        if (SavePoint.contains(unicId))
        {
            if (type == TypeBox.treasure && !SavePoint.contains(unicId, 4))
                dropCap();
            Destroy(gameObject);
        }
        else if (type == TypeBox.treasure && SavePoint.contains(unicId, 4))
        {
            InstanceBox instance = AssetsTable.instantiateBox1(transform.position, transform.parent);
            instance.unicId = unicId;
            Destroy(gameObject);
        }
    }

    #region - public -
    public uint unicId { get { return _unicId; } set { _unicId = value; } }

    public bool onTmxTile(InstanceManager manager, TileData tData)
    {
        if (tile == tData.tile)
        {
            Vector3 pos = tData.pos + offset;
            InstanceBox instance = Instantiate(this, pos, Quaternion.identity, tData.parent);
            instance.unicId = tData.unicId;
            instance.onInstantiate(manager.instanceMap);
            return true;
        }
        // A tile that does not match returns listIgnore's result, which is true only when the tile
        // is in ignoreTiles.
        return InstanceTile.listIgnore(ignoreTiles, tData.tile);
    }

    public void onHit()
    {
        hit.SetActive(true);
        Invoke("posHit", 0.1f);
    }
    #endregion

    #region - private -
    void posHit()
    {
        hit.SetActive(false);
    }

    public void onDie()
    {
        onHit();
        // explosion fires at 0.09 s, just before posHit's 0.1 s hide of the hit object.
        Invoke("explosion", 0.09f);
    }

    void explosion()
    {
        SavePoint.addEvent(unicId);
        if (type == TypeBox.basic)
        {
            AssetsTable.instantiateCoin(transform.position, transform.parent, 3);
        }
        else if (type == TypeBox.explosive)
        {
            AssetsTable.instantiateCoin(transform.position, transform.parent, 3);
        }
        else if (type == TypeBox.treasure)
        {
            AssetsTable.instantiateCoin(transform.position, transform.parent, 3);
            dropCap();
        }
        Destroy(gameObject);
    }

    void dropCap()
    {
        AssetsTable.instantiateCap(transform.position + Vector3.up * 0.5f, transform.parent, unicId + 4);
    }

    void onInstantiate(InstanceMap map)
    {
        if (type != TypeBox.treasure)
            return;

        foreach (InstanceHide hide in map.hides)
        {
            Collider2D collider = hide.GetComponent<Collider2D>();
            // Only the first hide area that contains the box is flagged. bChest makes that hide
            // record a permanent event when the player enters it.
            if (collider.OverlapPoint(transform.position))
            {
                hide.bChest = true;
                break;
            }
        }
    }
    #endregion
}
