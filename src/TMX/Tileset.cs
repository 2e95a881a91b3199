namespace TMX
{
    public class Tileset
    {
        public uint firstgid;
        /// <summary>
        /// The external .tsx path as written in the map, or the name of an embedded tileset.
        /// </summary>
        public string source;
        /// <summary>
        /// Set by InstanceManager to the matching TilesetSprite.
        /// </summary>
        public object obj;

        public string getSource()
        { return source; }
    }
}
