/*
 * Sets its object's uniform scale to the curve value at t / time, so the default linear curve
 * grows it from 0 to 1 over one second. It disables itself after timeDisable seconds unless that
 * value is 0 or less, and play restarts the curve from 0.
 */
using UnityEngine;

public class ObjScale : MonoBehaviour {
	private float t;
	public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);
	public float time = 1, timeDisable = 1;

	//------------------------------------------------------------------------------------------
	public void play() {
		t = 0;
		enabled = true;
		apply();
	}
	//------------------------------------------------------------------------------------------
	void Update() {
		t += Time.deltaTime;
		apply();
	}
	private void apply() {
		transform.localScale = Vector3.one * curve.Evaluate(t / time);
		if(timeDisable > 0 && t >= timeDisable) {
			enabled = false;
		}
	}
}
