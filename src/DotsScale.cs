/*
 * Scales a row of sprite dots by an animation curve in a staggered wave. Each dot starts 0.33
 * seconds after the one before it. Start records each dot's original local scale, and play and
 * Update multiply that scale by the curve value for the dot's delayed time.
 */
using UnityEngine;

public class DotsScale : MonoBehaviour {
	private float t;
	public SpriteRenderer[] dots;
	private Vector3[] scales;
	public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);
	public float time = 1, timeDisable = 1;

	//------------------------------------------------------------------------------------------
	void Start() {
		scales = new Vector3[dots.Length];
		for(int i = 0; i < dots.Length; i++) {
			scales[i] = dots[i].transform.localScale;
		}
	}
	public void play() {
		t = 0;
		enabled = true;
		for(int i = 0; i < dots.Length; i++) {
			// The offset i * 0.33 makes dot 2 read the curve at t - 0.66. With time = 1 and t = 1,
			// that dot evaluates the curve at 0.34.
			apply(dots[i], scales[i], i * 0.33f);
		}
	}
	//------------------------------------------------------------------------------------------
	void Update() {
		t += Time.deltaTime;
		for(int i = 0; i < dots.Length; i++) {
			apply(dots[i], scales[i], i * 0.33f);
		}
	}
	private void apply(SpriteRenderer spt, Vector3 scale, float t2) {
		spt.transform.localScale = scale * curve.Evaluate((t-t2) / time);
		// Stops once the last dot, lagging 0.33 s each, has also run timeDisable.
		if(timeDisable > 0 && t >= timeDisable + (dots.Length - 1) * 0.33f) {
			enabled = false;
		}
	}
}
