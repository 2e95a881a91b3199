namespace TMX
{
    public class Layer
    {
        public string name;
        public float opacity = 1;
        /// <summary>
        /// Offsets stay in pixels, as Tiled writes them.
        /// </summary>
        public float offsetx;
        public float offsety;
        public int width;
        /// <summary>
        /// Gids row by row, flip bits included.
        /// </summary>
        public uint[] data;

        /// <summary>
        /// The gid at column i, row j without Tiled's flip/rotation bits (the top four); 0 is empty.
        /// </summary>
        public uint getId(int i, int j)
        { return data[j * width + i] & 0x0FFFFFFF; }
    }
}
