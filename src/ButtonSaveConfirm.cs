/*
 * A click on the attached Button writes the shared settings save through GameMaster.save.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSaveConfirm : MonoBehaviour
{
	void Start()
	{
		Button b = this.GetComponent<Button>();
		if (b)
		{
			b.onClick.AddListener(this.confirm);
		}
	}

	public void confirm()
	{
		GameMaster.save();
	}
}
