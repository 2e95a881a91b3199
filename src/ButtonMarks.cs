/*
 * Each frame, places two markers on either side of the UI object the EventSystem has selected.
 * Each sits half that object's child Text preferred width plus 32 from its anchored position, so a
 * 100-wide label gives 82.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonMarks : MonoBehaviour
{
    public RectTransform coin1;
    public RectTransform coin2;

    EventSystem eventSystem { get { return EventSystem.current; } }

    void Update()
    {
        GameObject obj = eventSystem.currentSelectedGameObject;

        if (obj != null)
        {
            RectTransform objRect = obj.GetComponent<RectTransform>();
            Text text = obj.GetComponentInChildren<Text>();

            float margin = text.preferredWidth / 2 + 32;

            coin1.anchoredPosition3D = objRect.anchoredPosition3D + Vector3.left * margin;
            coin2.anchoredPosition = objRect.anchoredPosition + Vector2.right * margin;
        }
    }
}
