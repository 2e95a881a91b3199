/*
 * Tracks one current collider inside this trigger and forwards enter and exit events to callback,
 * which must implement ICollider2DCheck. Trigger messages update the tracked collider. When
 * delayOverlap is positive, reading inCollision also re-polls with an overlap query at most once
 * per delay and synthesizes enter or exit events from the result. ignoreCollision makes a
 * collider's entries ignored for a set time.
 */
using UnityEngine;
using UnityEngine.UI;
public class Collider2DCheck : MonoBehaviour {
    public LayerMask layerMask;
	public bool collideTriggers;
	public float delayOverlap;
	public Behaviour callback;
	[HideInInspector]
	public Collider2D col, objCollider;
	void Start () {
		objCollider = GetComponent<Collider2D>();
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col == colIgnorado && tIgnorar >= Time.time)
        {
            return;
        }
        if (col.isTrigger && !collideTriggers)
        {
            return;
        }
        // Switching straight to another collider sends exit for the old one before enter for the
        // new.
        if (this.col != col && this.col != null && callback != null) {
            (callback as ICollider2DCheck).onColExit(this);
        }
        this.col = col;
		if (callback != null) {
			(callback as ICollider2DCheck).onColEnter(this);
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col == this.col) {
			if (callback != null) {
				(callback as ICollider2DCheck).onColExit(this);
			}
			this.col = null;
		}
	}

	public bool isOverlap() {
		return overlap() != null;
	}
	float tOverlap;
	public Collider2D overlap() {
		tOverlap = Time.time;
		if (objCollider == null) {
			return null;
		}
		// Only circle and box shapes are polled, using the component's own radius or size with no
		// rotation; any other shape reports no overlap.
		if (objCollider is CircleCollider2D) {
			return Physics2D.OverlapCircle(objCollider.bounds.center, (objCollider as CircleCollider2D).radius, layerMask);
		} else if (objCollider is BoxCollider2D) {
			return Physics2D.OverlapBox (objCollider.bounds.center, (objCollider as BoxCollider2D).size, 0, layerMask);
		}
		return null;
	}

	private static RaycastHit2D hit;
	public Collider2D raycast(Vector2 dir) {
		hit = Physics2D.Raycast(transform.position, dir, (objCollider as CircleCollider2D).radius, layerMask);
		return hit.collider;
	}

	void workEvents(Collider2D c) {
		// A polled collider that differs from the current one is treated as an entry, so the
		// ignore and trigger filters still apply.
		if (c != null && c != col) {
			OnTriggerEnter2D(c);
		} else if (c == null && col != null) {
			exitCollision();
		}
	}

	public bool inCollision {
		get {
			// Example: with delayOverlap 0.2, a read 0.25 s after the last poll polls again, while
			// reads within 0.2 s return the cached state.
			if (delayOverlap > 0 && Time.time > tOverlap + delayOverlap) {
				workEvents(overlap());
			}
			return col != null;
		}
	}

	public bool isSameTag {
		get {
			if (col == null) {
				return false;
			}
			return col.CompareTag(tag);
		}
	}
	public bool inCollisionSameTag {
		get {
			return inCollision && isSameTag;
		}
	}

	public void exitCollision() {
		if (callback != null) {
			(callback as ICollider2DCheck).onColExit(this);
		}
		col = null;
	}

	Collider2D colIgnorado;
	float tIgnorar;
	public void ignoreCollision (Collider2D ignorar, float tolerancia) {
		colIgnorado = ignorar;
		tIgnorar = Time.time + tolerancia;
	}

	/// <summary>
	/// The current collider is captured for ignoring before exitCollision clears it.
	/// </summary>
	public void ignoreAndExitCollision(float tolerancia) {
		ignoreCollision(col, tolerancia);
		exitCollision();
	}
}
