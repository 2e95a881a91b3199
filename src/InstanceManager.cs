/*
 * Builds a level from a Tiled TMX map. loadInGame loads the map, derives a map id, resets save
 * points, sizes the four border pieces and instantiates the contents. Tilesets are first matched
 * to sprite sets, then every object group and tile layer is passed to the InstanceTable, whose
 * handlers may claim each item before default prefabs are used. Start sets the static singleton
 * and initialises save points and the level for the map id set in the scene.
 */
using System;
using UnityEngine;

public class InstanceManager : MonoBehaviour
{
    public static InstanceManager singleton;

    [Header("Insance Manager")]
    public string mapId;
    public NpcBuy statueSave;
    public InstanceTile player;
    public InstanceMap instanceMap;
    public TilesetData tilesetTable;
    public InstanceTable instanceTable;
    public static float PPU = 32;//Pixels por unidade
    public BG bg;

    TMX.Map map;
    TMX_MapLoader _mapLoader;
    public TMX_MapLoader mapLoader
    { get
        {
            if (_mapLoader == null)
            { _mapLoader = GetComponent<TMX_MapLoader>(); }
            return _mapLoader;
        }
    }




    void Start()
    {
        singleton = this;
        SavePoint.init(mapId);
        instanceMap.onInitiLevel();
    }




    public void loadInGame(string mapName)
    {
        map = mapLoader.loadMap(mapName);
        setMapId();
        SavePoint.init(mapId);
        setBG();
        instantiateMap();
    }
    /// <summary>
    /// Combines name and size, for example "cave:40x30".
    /// </summary>
    private void setMapId()
    { mapId = map.mapName + ":" + map.width + "x" + map.height; }
    private void setBG()
    {
        // W and H are half the map size in tiles, its extent in world units. Each bar is 50 thick,
        // centred 12.5 outside its edge and 100 longer than that side.
        float W = map.width / 2f;
        float H = map.height / 2f;

        bg.setRect(bg.top, W / 2, 12.5f, W + 100, 50);
        bg.setRect(bg.bot, W / 2, -H - 12.5f, W + 100, 50);
        bg.setRect(bg.left, -12.5f, -H / 2, 50, H + 100);
        bg.setRect(bg.right, W + 12.5f, -H / 2, 50, H + 100);
    }
    private void instantiateMap()
    {
        // Reset so the player placement in instantiateTile does not use a statue left from a
        // previous map.
        statueSave = null;

        // Links each TMX tileset to the first TilesetSprite whose source its own source path ends
        // with; getSprite reads the sprites from this link.
        foreach(TMX.Tileset t in map.tilesets)
        {
            foreach(TilesetSprite s in tilesetTable.tilesets)
            {
                if (t.getSource().EndsWith(s.source))
                {
                    t.obj = s;
                    break;
                }
            }
        }

        // Resets the layer depth counter and the water bounds before the new layers and tiles are
        // added.
        instanceMap.clear();
        instanceTable.clear();

        foreach (TMX.ObjectGroup gOBJ in map.objectGroups) //intini objets
        {
            Transform objs = newObj(gOBJ.name, instanceMap.transform);

            if (gOBJ.objects == null)
            { continue; }

            foreach (TMX.Object oData in gOBJ.objects)
            {
                // gid 0 marks a plain shape such as a box or polygon; any other gid means the
                // object shows a tile, so its sprite is resolved first.
                if (oData.gid == 0)
                {
                    instanceTable.instantiateObject(this, objs, oData);
                }
                else
                {
                    oData.tile = getSprite(oData.gid);
                    instanceTable.instantiateTileObject(this, objs, oData);
                }
            }
        }


        
        // One TileData and one position are reused for every tile, so a handler that stores the
        // object sees it change on the next tile.
        TileData tData = new TileData();
        Vector3 pos = Vector3.zero;

        foreach (TMX.Layer layer in map.layers) //intini tiles
        {
            Transform parent = instanceTable.instantiateLayer(this, instanceMap.transform, layer);

            for (int j = 0; j < map.height; j++)
            {
                for (int i = 0; i < map.width; i++)
                {
                    tData.id = layer.getId(i, j);

                    if(tData.id == 0)
                    { continue; }

                    // Cell (i, j) maps to (0.5 i, -0.5 (j + 1)), with rows going downward. The
                    // layer offset in pixels is divided by 2 PPU before the same halving, so
                    // offsetx 64 shifts tiles by 0.5 units.
                    pos.x = i + layer.offsetx / InstanceManager.PPU / 2;
                    pos.y = -j - 1 - layer.offsety / InstanceManager.PPU / 2;
                    pos *= 0.5f;
                    pos.z = parent.position.z;

                    tData.i = i;
                    tData.j = j;
                    tData.layer = layer;
                    tData.parent = parent;
                    tData.pos = pos;
                    tData.tile = getSprite(tData.id);

                    instanceTable.instantiateTile(this, tData);
                }
            }
        }
    }



    /// <summary>
    /// Returns null for id 0. For example, with firstgids 1 and 65, id 70 stops at the second
    /// tileset and takes its sprite 5.
    /// </summary>
    public Sprite getSprite(uint id)
    {
        TMX.Tileset[] vTileset = map.tilesets;

        if (id == 0)
        { return null; }

        // The tileset is the last one whose firstgid is not past id (Tiled lists them in firstgid
        // order), indexed by id minus its firstgid.
        int k = vTileset.Length - 1;
        while (k > 0 && vTileset[k].firstgid > id) k--;
        return (vTileset[k].obj as TilesetSprite).sprites[id - vTileset[k].firstgid];
    }



    public static Transform newObj(string name, Transform parent)
    {
        Transform newObj = new GameObject(name).transform;
        newObj.parent = parent;
        return newObj;
    }



    [System.Serializable]
    public class BG
    {
        public Transform top;
        public Transform bot;
        public Transform left;
        public Transform right;

        public void setRect(Transform obj, float x, float y, float w, float h)
        {
            obj.position = new Vector3(x, y, 0);
            obj.localScale = new Vector3(w, h, 1);
        }
    }
}
