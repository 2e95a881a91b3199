// Stand-in for the Unity engine (not its code): the tint colors of a selectable's states (nothing is drawn, so none are kept).
using System;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
    }
}
