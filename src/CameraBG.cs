/*
 * Offsets the background camera by up to ±mov in proportion to where the target sits between min
 * and max, which InverseLerp clamps to 0..1; a target at the midpoint gives 0, and one at max
 * gives +mov.
 */
using UnityEngine;
using UnityEngine.UI;
public class CameraBG : MonoBehaviour {

	public Vector2 min, max, mov = new Vector2(8, 2);
	public Transform target, objCamera;
	void Start () {
		setPos();
	}
	
	void LateUpdate() {
		setPos();
	}

	void setPos() {
		Vector3 p = objCamera.localPosition;

		p.x = Mathf.InverseLerp(min.x, max.x, target.position.x);
		p.y = Mathf.InverseLerp(min.y, max.y, target.position.y);

		p.x = (p.x - 0.5f) * mov.x * 2;
		p.y = (p.y - 0.5f) * mov.y * 2;
		objCamera.localPosition = p;
	}
}
