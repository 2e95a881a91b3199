namespace TMX
{
    /// <summary>
    /// A Tiled map as TMX_MapLoader reads it; width and height count tiles.
    /// </summary>
    public class Map
    {
        public string mapName;
        public int width;
        public int height;
        public Tileset[] tilesets;
        public Layer[] layers;
        public ObjectGroup[] objectGroups;
    }
}
