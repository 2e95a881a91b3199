/*
 * Parses a Tiled map into plain TMX objects. loadMap reads the map's size and tile size from the
 * root. It then turns each tileset, layer and object group element into a TMX object, in file
 * order. newLayer keeps the raw CSV gids. newObject strips the flip bits from the gid and converts
 * pixel positions into world units with y pointing up.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// Reads "<folder>/<mapName>.tmx" (Tiled XML, CSV layer data) into a TMX.Map; object coordinates
/// become world units (InstanceManager.PPU pixels a unit, y up).
/// </summary>
public class TMX_MapLoader : MonoBehaviour
{
    /// <summary>
    /// Empty means StreamingAssets/maps.
    /// </summary>
    public string folder;

    public TMX.Map loadMap(string mapName)
    {
        // A missing file throws FileNotFoundException naming the path.
        string dir = string.IsNullOrEmpty(folder) ? Application.streamingAssetsPath + "/maps" : folder;
        XElement root = XDocument.Load(Path.Combine(dir, mapName + ".tmx")).Root;
        // A missing tile size falls back to 16 px. It is used only to scale tile objects.
        float tileW = (float?)root.Attribute("tilewidth") ?? 16, tileH = (float?)root.Attribute("tileheight") ?? 16;

        TMX.Map map = new TMX.Map();
        map.mapName = mapName;
        // Width and height have no fallback, so the map must give them.
        map.width = (int)root.Attribute("width");
        map.height = (int)root.Attribute("height");
        // An embedded tileset has no source, so its name stands for it.
        map.tilesets = root.Elements("tileset").Select(e => new TMX.Tileset
            { firstgid = (uint)e.Attribute("firstgid"), source = (string)e.Attribute("source") ?? (string)e.Attribute("name") }).ToArray();
        map.layers = root.Elements("layer").Select(newLayer).ToArray();
        map.objectGroups = root.Elements("objectgroup").Select(e => new TMX.ObjectGroup
            { name = (string)e.Attribute("name") ?? "", objects = e.Elements("object").Select(o => newObject(o, tileW, tileH)).ToArray() }).ToArray();
        return map;
    }

    static TMX.Layer newLayer(XElement e)
    {
        TMX.Layer layer = new TMX.Layer();
        layer.name = (string)e.Attribute("name") ?? "";
        layer.opacity = (float?)e.Attribute("opacity") ?? 1;
        layer.offsetx = (float?)e.Attribute("offsetx") ?? 0;
        layer.offsety = (float?)e.Attribute("offsety") ?? 0;
        layer.width = (int)e.Attribute("width");
        XElement data = e.Element("data");
        if ((string)data.Attribute("encoding") != "csv")
        { throw new NotSupportedException("* layer '" + layer.name + "': only CSV data is read"); }
        // The split also covers whitespace, so line breaks in the CSV leave no empty entries. The
        // flip bits are kept here and removed later by getId.
        layer.data = data.Value.Split(new[] { ',', ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(uint.Parse).ToArray();
        return layer;
    }

    static TMX.Object newObject(XElement e, float tileW, float tileH)
    {
        float ppu = InstanceManager.PPU;
        uint gid = (uint?)e.Attribute("gid") ?? 0;
        TMX.Object o = new TMX.Object();
        o.id = (uint?)e.Attribute("id") ?? 0;
        // The top bit marks a horizontal flip and the next one a vertical flip. The mask drops all
        // four flag bits. For example, 0x80000005 gives gid 5 with flipX set.
        o.gid = gid & 0x0FFFFFFF;
        o.flipX = (gid & 0x80000000) != 0;
        o.flipY = (gid & 0x40000000) != 0;
        o.name = (string)e.Attribute("name") ?? "";
        // Tiled 1.9 writes "class" where older versions write "type".
        o.type = (string)e.Attribute("type") ?? (string)e.Attribute("class") ?? "";
        o.x = ((float?)e.Attribute("x") ?? 0) / ppu;
        // Tiled's y grows downward, so it is negated: a y of 32 px becomes -32 / PPU.
        o.y = -((float?)e.Attribute("y") ?? 0) / ppu;
        o.width = ((float?)e.Attribute("width") ?? 0) / ppu;
        o.height = ((float?)e.Attribute("height") ?? 0) / ppu;
        o.pos = new Vector3(o.x, o.y, 0);
        // Width is turned back into pixels and compared with the tile size. A 32 x 16 px tile
        // object on 16 x 16 tiles gets scale (2, 1, 1).
        o.scale = o.gid == 0 || o.width == 0 ? Vector3.one : new Vector3(o.width * ppu / tileW, o.height * ppu / tileH, 1);
        o.eulerAngles = new Vector3(0, 0, -((float?)e.Attribute("rotation") ?? 0));

        // When both elements are present, the polygon wins.
        XElement poly = e.Element("polygon") ?? e.Element("polyline");
        if (poly != null)
        {
            o.polygon = new TMX.Polygon();
            o.polygon.values = ((string)poly.Attribute("points")).Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p =>
            {
                string[] v = p.Split(',');
                // Each point is written as "x,y" with invariant-culture numbers. It is scaled like
                // the object, with y negated.
                return new Vector2(float.Parse(v[0], CultureInfo.InvariantCulture) / ppu, -float.Parse(v[1], CultureInfo.InvariantCulture) / ppu);
            }).ToArray();
        }
        return o;
    }
}
