/*
 * Holds the prefabs, water material and handler lists that turn TMX map data into scene objects.
 * Each instantiate method offers the item to its handler list in order: the first handler
 * returning true, or a non-null layer, takes it, entries of the wrong interface only log a
 * warning, and if none claims it a default prefab is spawned. A static depth counter gives each
 * new layer a z 0.1 below the last, and clear resets it together with the water bounds before a
 * map is built.
 */
using UnityEngine;

[CreateAssetMenu()]
public class InstanceTable : ScriptableObject
{
    public Material matWater;
    public SpriteRenderer prefTile;
    public SpriteRenderer prefTileObject;
    public BoxCollider2D prefBox;
    public PolygonCollider2D prefPoly;
    public MonoBehaviour[] onObjects;
    public MonoBehaviour[] onTileObjects;
    public MonoBehaviour[] onLayers;
    public MonoBehaviour[] onTiles;



    /// <summary>
    /// matWater is shared by every tile that uses it, so its three bound vectors are zeroed for the
    /// new map.
    /// </summary>
    public void clear()
    {
        zLayer = 0;
        matWater.SetVector("_WaterBounds1", Vector4.zero);
        matWater.SetVector("_WaterBounds2", Vector4.zero);
        matWater.SetVector("_WaterBounds3", Vector4.zero);
    }
    public void instantiateObject(InstanceManager obj, Transform parent, TMX.Object oData)
    {
        for (int i = 0; i < onObjects.Length; i++)
        {
            if (onObjects[i] is ItmxObject)
            {
                if((onObjects[i] as ItmxObject).onTmxObject(obj, parent, oData))
                { return; }
            }
            else
            { Debug.LogWarning("* '" + onObjects[i].name + "' não é do tipo ITmxObject!"); }
        }

        // No handler claimed the object, so a box or polygon collider is made from its shape.
        instantiateCollider(parent, oData, prefBox, prefPoly);
    }
    public void instantiateTileObject(InstanceManager obj, Transform parent, TMX.Object oData)
    {
        for(int i = 0; i < onTileObjects.Length; i++)
        {
            if (onTileObjects[i] is ItmxObject)
            {
                if((onTileObjects[i] as ItmxObject).onTmxObject(obj, parent, oData))
                { return; }
            }
            else
            { Debug.LogWarning("* '" + onTileObjects[i].name + "' não é do tipo ITmxObject!"); }
        }

        // Default tile object: placed at the object's position with its scale, rotation and flips,
        // and named "tile" when it has no name.
        SpriteRenderer tileObj = Instantiate(prefTileObject, oData.pos, Quaternion.identity, parent);
        tileObj.transform.localScale = oData.scale;
        tileObj.transform.Rotate(oData.eulerAngles);
        tileObj.name = string.IsNullOrEmpty(oData.name) ? "tile" : oData.name;
        tileObj.flipX = oData.flipX;
        tileObj.flipY = oData.flipY;
        tileObj.sprite = oData.tile;
    }
    /// <summary>
    /// Objects with positive width and height become a box; otherwise a polygon is made if one is
    /// present; otherwise nothing is made and null is returned.
    /// </summary>
    public static Collider2D instantiateCollider(Transform parent, TMX.Object oData, BoxCollider2D prefBox, PolygonCollider2D prefPoly)
    {
        if (oData.width > 0 && oData.height > 0)
        {
            // The object's x,y is its top-left corner with y growing upward, so the centre lies
            // half the width right and half the height down: x 2, y -1, size 1 by 0.5 gives (2.5,
            // -1.25).
            Vector3 pos = new Vector3(oData.x + oData.width / 2, oData.y - oData.height / 2, parent.position.z);
            BoxCollider2D boxCol = Instantiate(prefBox, pos, Quaternion.identity, parent);
            string name = string.IsNullOrEmpty(oData.type) ? "box" : oData.type;
            // Names read like "door (12)", joining the type (or "box") with the TMX object id.
            boxCol.name = name + " (" + oData.id + ")";
            boxCol.size = new Vector2(oData.width, oData.height);

            return boxCol;
        }
        else if (oData.polygon != null)
        {
            // The collider is placed at the object's x,y, so the polygon points act as offsets
            // from it.
            PolygonCollider2D polyCol = Instantiate(prefPoly, new Vector3(oData.x, oData.y, parent.position.z), Quaternion.identity, parent);
            string name = string.IsNullOrEmpty(oData.type) ? "poly" : oData.type;
            polyCol.name = name + " (" + oData.id + ")";
            polyCol.points = oData.polygon.values;

            return polyCol;
        }

        return null;
    }

    public Transform instantiateLayer(InstanceManager obj, Transform parent, TMX.Layer lData)
    {
        Transform layer = null;

        for(int i = 0; i < onLayers.Length; i++)
        {
            if (onLayers[i] is ItmxLayer)
            {
                layer = (onLayers[i] as ItmxLayer).onTmxLayer(obj, parent, lData);
                if (layer != null)
                {
                    // A handler-made layer still uses up a depth step, so later layers stay
                    // ordered behind it.
                    zLayer -= 0.1f;
                    return layer;
                }
            }
            else
            { Debug.LogWarning("* '" + onLayers[i].name + "' não é do tipo ITmxLayer!"); }
        }

        layer = InstanceManager.newObj(lData.name, parent);
        // z is the running depth, so the first layer after clear sits at 0 and the next at -0.1.
        layer.position = new Vector3(lData.offsetx, lData.offsety, zLayer);
        obj.instanceMap.layers.Add(layer);
        zLayer -= 0.1f;
        return layer;
    }
    public void instantiateTile(InstanceManager obj, TileData tData)
    {
        // A tile with the player's sprite marks the spawn point. The player moves there, or to the
        // statue when this map's statue matches the saved statue id, and no tile is drawn.
        if(obj.player.tile == tData.tile)
        {
            if(obj.statueSave != null && obj.statueSave.unicId == SavePoint.statueId)
            { (obj.player.GetComponent(typeof(IInstanceMove)) as IInstanceMove).instanceMove(obj.statueSave.pos.position); }
            else
            { (obj.player.GetComponent(typeof(IInstanceMove)) as IInstanceMove).instanceMove(tData.pos + obj.player.offset); }

            return;
        }

        for (int i = 0; i < onTiles.Length; i++)
        {
            if (onTiles[i] is ITmxTile)
            {
                if ((onTiles[i] as ITmxTile).onTmxTile(obj, tData))
                { return; }
            }
            else
            { Debug.LogWarning("* '" + onTiles[i].name + "' não é do tipo ITmxTile!"); }
        }



        SpriteRenderer tile = Instantiate(prefTile, tData.pos, Quaternion.identity, tData.parent);
        tile.sprite = tData.tile;

        // Tiles on layers whose names start with "water" are drawn at half opacity.
        if (tData.layer.name.StartsWith("water"))
        { tile.color = new Color(1, 1, 1, 0.5f); }
        // Tiles on "obj" layers whose cell centre, the position plus 0.25 (half a 0.5-unit tile),
        // lies in a water area use the water material.
        if(tData.layer.name.StartsWith("obj") && obj.instanceMap.waterBounds(tData.pos + Vector3.one * 0.25f))
        { tile.sharedMaterial = matWater; }
    }



    /// <summary>
    /// Static, so its value carries over between maps until clear runs and is shared by every
    /// table.
    /// </summary>
    public static float zLayer = 0;
}
