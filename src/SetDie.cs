/*
 * Any object with GetHit that enters this trigger has hitDie called on it at once.
 */
using UnityEngine;

public class SetDie : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D col)
	{
		GetHit hit = col.GetComponent<GetHit>();
		if (hit != null)
		{
			hit.hitDie();
		}
	}
}
