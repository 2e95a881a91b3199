/*
 * Relays a collected item to a callback implementing IOnCollectItem and returns its result.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetHitItem : MonoBehaviour {
	public Behaviour callback;

	public bool collectItem(ICollectItem item) 
	{
		return (callback as IOnCollectItem).onCollectItem(item);
	}
}
