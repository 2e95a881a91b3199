/*
 * Wires this object's Button click to call reset on the nearest UISettings up the hierarchy, when
 * both exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonResetDefault : MonoBehaviour
{
	void Start()
	{
		Button b = this.GetComponent<Button>();
		if (b)
		{
			b.onClick.AddListener(this.reset);
		}
	}

	public void reset()
	{
        UISettings ui = this.GetComponentInParent<UISettings>();
		if (ui)
		{
            ui.reset();
		}
	}
}
