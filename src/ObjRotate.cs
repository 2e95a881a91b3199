/*
 * Spins its object about Vector3.back at velocity degrees per second, scaled by the curve
 * evaluated over time seconds. It disables itself after timeDisable seconds unless that value is 0
 * or less, and play restarts the spin from the curve's start.
 */
using UnityEngine;

public class ObjRotate : MonoBehaviour {
	private float t;
	public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);
	public float time = 1, timeDisable = 1;
	public float velocity = 270;

	//------------------------------------------------------------------------------------------
	public void play() {
		t = 0;
		enabled = true;
		apply();
	}
	//------------------------------------------------------------------------------------------
	void Update () {
		t += Time.deltaTime;
		apply();
	}
	private void apply() {
		// With the default linear curve, the speed ramps from 0 to 270 degrees per second over the
		// first second.
		transform.Rotate(Vector3.back, velocity * Time.deltaTime * curve.Evaluate(t / time));
		if(timeDisable > 0 && t >= timeDisable) {
			enabled = false;
		}
	}
}
