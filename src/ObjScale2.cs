/*
 * Blends its object's local scale between scale1 and scale2 using the curve value at t / time. It
 * disables itself after timeDisable seconds unless that value is 0 or less. With the defaults, the
 * scale is 1.1 on every axis halfway through, and play restarts at the curve's start.
 */
using UnityEngine;

public class ObjScale2 : MonoBehaviour {
	private float t;
	public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);
	public float time = 1, timeDisable = 1;
	public Vector3 scale1 = Vector3.one;
	public Vector3 scale2 = Vector3.one * 1.2f;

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
		transform.localScale = Vector3.Lerp(scale1, scale2, curve.Evaluate(t / time));
		if(timeDisable > 0 && t >= timeDisable) {
			enabled = false;
		}
	}
}
