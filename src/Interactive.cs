/*
 * Base for trigger-activated objects. A collider with this object's own tag shows the prompt but
 * and calls onEnter, the action button hides it and calls onInteraction, and that collider leaving
 * calls onExit. Subclasses override the hooks and call init.
 */
using UnityEngine;
using UnityEngine.UI;
public class Interactive : MonoBehaviour {

	public GameObject but;
	protected Collider2D col;

	public virtual void onEnter() { }
	public virtual void onExit() { }
	public virtual void onInteraction() { }

	public void init() {
		but.SetActive(false);
	}

	void Update() {
		if (Time.timeScale == 0) {
			return;
		}
		if (col != null && InputGame.action.WasPressed) {
			but.SetActive(false);
			onInteraction();
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (!col.CompareTag(tag)) {
			return;
		}
		this.col = col;
		but.SetActive(true);
		onEnter();
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col != this.col) {
			return;
		}
		this.col = null;
		but.SetActive(false);
		onExit();
	}

	public bool isSameTag {
		get {
			if (col == null) {
				return false;
			}
			return col.CompareTag(tag);
		}
	}
}
