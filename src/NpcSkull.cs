/*
 * Talking skull that shows one localized line per action press. onEnter resets id to -1, which
 * shows only the prompt. Each interaction advances id and shows that line on a backdrop sized to
 * the text, and the bubble closes once it passes the last line. NpcBlock advances it without a
 * press.
 */
using UnityEngine;
using UnityEngine.UI;
public class NpcSkull : Interactive {

	public GameObject obj;
	public TextMesh text;
	public SpriteRenderer bg, left, right;
	public GameObject dots;
	public bool block;
	public string[] lines;
	Renderer render;
	int id;

	void Start() {
		init();
		render = text.GetComponent<Renderer>();
		obj.SetActive(false);
	}

	public override void onEnter() {
		obj.SetActive(true);
		id = -1;
		setLine();
	}

	public override void onExit() {
		obj.SetActive(false);
	}

	public void interactionBlock() {
		but.SetActive(false);
		onInteraction();
	}

	public override void onInteraction() {
		id++;
		setLine();
	}

	void setLine() {
		if (id < 0) {
			but.SetActive(true);
			obj.SetActive(false);
		} else if (id < lines.Length) {
			// Dots show only while more lines follow.
			dots.SetActive(id + 1 < lines.Length);
			but.SetActive(false);
			obj.SetActive(true);
			// A '|' in a localized line becomes a line break.
			text.text = (LocalizationManager.getLocalizedValue(lines[id])).Replace('|', '\n');
			float sizeBg = render.bounds.size.x + 0.15f;
			if (sizeBg < 0.5f) {
				sizeBg = 0.5f;
			}
			bg.transform.localScale = new Vector3(sizeBg * 2, 1, 1);
			left.transform.localPosition = Vector3.left * sizeBg * 0.5f;
			right.transform.localPosition = Vector3.right * sizeBg * 0.5f;
		} else {
			obj.SetActive(false);
		}
	}
}
