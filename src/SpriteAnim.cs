using UnityEngine;

/// <summary>
/// Shows frames on render at fps; while disabled it holds its current frame. Without loop it stays
/// on the last frame.
/// </summary>
public class SpriteAnim : MonoBehaviour {
	public Sprite[] frames;
	public float fps = 12;
	public bool loop = true;
	public SpriteRenderer render;
	float t;

	/// <summary>
	/// Restarts from frame 0.
	/// </summary>
	public void play() {
		t = 0;
		enabled = true;
		setFrame();
	}

	void Update() {
		t += Time.deltaTime;
		setFrame();
	}

	void setFrame() {
		if (frames == null || frames.Length == 0) return;
		if (render == null) render = GetComponent<SpriteRenderer>();
		int i = (int)(t * fps);
		render.sprite = frames[loop ? i % frames.Length : Mathf.Min(i, frames.Length - 1)];
	}
}
