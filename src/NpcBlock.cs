/*
 * One-shot trigger that, when the Player enters, advances the parent skull's dialogue and then
 * disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class NpcBlock : MonoBehaviour {

	private void OnTriggerEnter2D(Collider2D col) 
	{
        if (col.CompareTag("Player"))
		{
			GetComponentInParent<NpcSkull>().interactionBlock();
			gameObject.SetActive(false);
		}
	}
}
