// Example (plays the engine's part): the debug overlay object's panel, where the game's Steam stats debug view is drawn.
using UnityEngine;

public class DebugPanel : MonoBehaviour
{
    void OnGUI()
    {
        SteamStatsAndAchievements.singleton.Render();
    }

    /// <summary>Shows or hides the debug object (this panel and the input overlay on it).</summary>
    [ContextMenu("Toggle")]
    void toggle()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }
}
