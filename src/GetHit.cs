/*
 * Relays hits and deaths to a callback implementing IAddHit; the attacking pawn is not passed on.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetHit : MonoBehaviour {
	public Behaviour callback;

	public bool addHit(Pawn pawn, int n)
	{
		return (callback as IAddHit).onAddHit(n);
	}
	
	public void hitDie()
	{
		(callback as IAddHit).onHitDie();
	}
}
