/*
 * Editor context-menu action that clones a level button template per level, setting id, name and
 * on/off sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonGenerator : MonoBehaviour
{
    public ButtonLevel button;
    public Sprite[] on;
    public Sprite[] off;

    [ContextMenu("Gerar")]
    void gerar()
    {
        // k runs 1 to 25, so on and off need at least 26 entries, and this loop never reads index
        // 0; k 1 is named "map02".
        for (int k = 1; k < 26; k++)
        {
            ButtonLevel lButton = Instantiate(button, transform);
            lButton.id = k;
            lButton.name = string.Format("map{0:00}", k + 1);
            lButton.image.sprite = on[k];
            lButton._on = on[k];
            lButton.off = off[k];
        }
    }
}
