// Stand-in for the Unity engine (not its code): the sprites of a selectable's states.
using System;

namespace UnityEngine.UI
{
    [Serializable]
    public struct SpriteState
    {
    }
}
