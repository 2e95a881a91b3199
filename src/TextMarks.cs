/*
 * Places two markers on either side of this Text, each half its preferred width plus 32 from its
 * anchored position. The markers move only when updateCoins is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextMarks : MonoBehaviour
{
    public RectTransform coin1;
    public RectTransform coin2;

    public void updateCoins()
    {
        Text text = GetComponent<Text>();

        if(text != null)
        {
            RectTransform objRect = GetComponent<RectTransform>();

            float margin = text.preferredWidth / 2 + 32;

            coin1.anchoredPosition3D = objRect.anchoredPosition3D + Vector3.left * margin;
            coin2.anchoredPosition = objRect.anchoredPosition + Vector2.right * margin;
        }
    }
}
