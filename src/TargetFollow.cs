/*
 * Eases toward target plus offset each frame with SmoothDamp over about 0.3 s. follow snaps there
 * at once and can also be run from the context menu.
 */
using UnityEngine;

public class TargetFollow : MonoBehaviour
{
	public Transform target;
	public Vector3 offset;

	private Vector3 vel;

	[ContextMenu("Follow")]
	public void follow()
	{
		this.transform.position = this.target.position + this.offset;
	}

	private Vector3 posFollow {
		get {
			return this.target.position + this.offset;
		}
	}

	void Update()
	{
		this.transform.position = Vector3.SmoothDamp(this.transform.position, this.posFollow, ref this.vel, 0.3f);
		
	}
}
