/*
 * Moving platform placed from map tiles. After cloning, it looks for a map line whose first point
 * lies within 0.1 of it, and takes that line's two points and on flag to drive TransformKeys and
 * ObjRotate. activatePlatform switches both on and records a pending event. Start switches them on
 * without recording when the id is already saved.
 */
using TMX;
using UnityEngine;
using UnityEngine.UI;

public class InstancePlatform : MonoBehaviour, ITmxTile, IUnicId
{
    public Sprite tile;
    public Vector3 offset;
    public Sprite[] ignoreTiles;

    [Header("Platform")]
    public uint _unicId;
    public TransformKeys keys;
    public ObjRotate objRotate;

    private void Start()
    {
        if (SavePoint.contains(unicId))
        {
            activatePlatform(false);
        }
    }

    #region - public -
    public bool onTmxTile(InstanceManager manager, TileData tData)
    {
        if (tile == tData.tile)
        {
            InstancePlatform instance = Instantiate(this, tData.pos + offset, Quaternion.identity, tData.parent);
            instance.onInstantiate();
            instance.unicId = tData.unicId;
            return true;
        }
        return InstanceTile.listIgnore(ignoreTiles, tData.tile);
    }
    
    void onInstantiate()
    {
        // Only lines already in map.lines can match.
        InstanceMap map = GetComponentInParent<InstanceMap>();

        foreach (InstanceLine line in map.lines)
        {
            // Only x and y are compared: a point 0.05 away matches, but one 0.1 away does not.
            if (((Vector2)line.points[0].position - (Vector2)transform.position).magnitude < 0.1f)
            {

                objRotate.enabled = line.on;
                keys.enabled = line.on;
                keys.p1 = line.points[0];
                keys.p2 = line.points[1];
                break;
            }
        }
    }

    public void activatePlatform(bool addTriggered = true)
    {
        if(addTriggered)
            SavePoint.addEvent(unicId);
        objRotate.enabled = true;
        keys.enabled = true;
    }

    public uint unicId { get { return _unicId; } set { _unicId = value; } }
    #endregion
}
