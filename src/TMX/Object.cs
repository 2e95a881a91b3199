using UnityEngine;

namespace TMX
{
    /// <summary>
    /// A map object in world units (pixels / InstanceManager.PPU, y up). x, y is Tiled's position:
    /// the top-left corner of a shape, the bottom-left corner of a tile object (gid != 0).
    /// </summary>
    public class Object
    {
        public uint id;
        /// <summary>
        /// Tile gid without flip bits; 0 for shapes.
        /// </summary>
        public uint gid;
        public string name;
        public string type;
        public float x;
        public float y;
        public float width;
        public float height;
        /// <summary>
        /// Null unless the object is a polygon or a polyline.
        /// </summary>
        public Polygon polygon;
        /// <summary>
        /// Set by InstanceManager from gid.
        /// </summary>
        public Sprite tile;
        public Vector3 pos;
        /// <summary>
        /// Size of a tile object against the map's tile size; (1, 1, 1) for shapes.
        /// </summary>
        public Vector3 scale;
        /// <summary>
        /// Tiled turns clockwise, so z is minus its rotation.
        /// </summary>
        public Vector3 eulerAngles;
        public bool flipX;
        public bool flipY;

        /// <summary>
        /// The Tiled id, unique and stable within a map, for saved state.
        /// </summary>
        public uint unicId
        { get { return id; } }
    }
}
