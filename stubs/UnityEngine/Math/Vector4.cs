// Stand-in for the Unity engine (not its code): the 4D vector value type.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Vector4 zero => new Vector4(0, 0, 0, 0);

        public override string ToString() { return Mathf.join("F1", x, y, z, w); }
    }
}
