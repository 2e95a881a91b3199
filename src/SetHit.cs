/*
 * On trigger entry, passes pawn and dano to addHit on the entering object's GetHit.
 */
using UnityEngine;

public class SetHit : MonoBehaviour
{
	public Pawn pawn;
	public int dano = 1;

	void OnTriggerEnter2D(Collider2D col)
	{
		GetHit hit = col.GetComponent<GetHit>();
		if (hit != null)
		{
			hit.addHit(this.pawn, this.dano);
		}
	}
}
