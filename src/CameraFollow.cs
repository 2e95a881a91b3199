/*
 * Smoothly follows the target from distance back along the camera's forward, but snaps x straight
 * to the target and never lets y drop below limit.
 */
using UnityEngine;
using UnityEngine.UI;
public class CameraFollow : MonoBehaviour {

	public Transform target, limit;
	public float distance;
	public Vector3 offset;

	[ContextMenu("Follow")]
	public void follow() {
		transform.position = target.position + offset - transform.forward * distance;
	}
	Vector3 vel;

	Vector3 posFollow {
		get { return target.position + offset - transform.forward * distance; }
	}
	void Update() {
		// vel carries SmoothDamp's velocity between frames; 0.15 is the smoothing time.
		var p = Vector3.SmoothDamp(transform.position, posFollow, ref vel, 0.15f);
		p.x = target.position.x;

		if (limit != null) {
			if (p.y < limit.position.y) {
				p.y = limit.position.y;
			}
		}
		transform.position = p;
	}
}
