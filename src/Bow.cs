/*
 * Fires the player's hitscan arrow. Update starts the bow animation when fire is held while moving
 * or rolling and cols.water has no same-tag collision. fire, reached through
 * BoyAnimEvents.fire_stBow, casts a ray along the facing direction, draws a line to the hit point
 * or to full range, sticks an arrow into the hit collider and damages it through GetHit. When the
 * hit has no GetHit, fireRepeat recasts the same shortened ray each physics step while the line is
 * visible, so something moving into the path still gets hit. Start detaches objLine and objArrow
 * so they stay in world space.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class Bow : MonoBehaviour {

	public LayerMask solidLayer;
	public float distance = 5f;
	const float precisao = 1.1f;
	const float delay = 0.07f;
	[Header("References")]
	public GameObject objLine;
	public GameObject objArrow;
	Player boy;
	void Start () {
		boy = GetComponentInParent<Player>();
		objLine.transform.parent = null;
		objLine.SetActive(false);
		objArrow.transform.parent = null;
		objArrow.SetActive(false);
	}

	bool bFire {
		get {
			return (boy.actor.stMove.active || boy.actor.stRoll.active) && !boy.cols.water.inCollisionSameTag;
		}
	}
	float dir {
		get { return boy.dir * boy.actor.stBow.dir; }
	}

	void Update() {
		if (Time.timeScale == 0) {
			return;
		}
		if (InputGame.fire.IsPressed && bFire) {
			boy.anim.Play(ActorStates.bow);
		}
	}

    public void hideLine() 
    {		
		objLine.SetActive(false);
	}
	public void fire() 
	{
		if (boy.cols.water.inCollisionSameTag) {
			return;
		}
		// By default the line spans the full range; it is shortened below to the hit point.
		var d = Vector3.right * distance * dir;

        StatsCurrent.addArrow(1);
        // True when the shot is taken touching neither the jump nor the wall check.
        StatsCurrent.bPlayerFlying = !boy.cols.jump.inCollision && !boy.cols.wall.inCollision;
		// Ray saved for fireRepeat2; distRepeat is cut to the solid hit so later casts stop there.
		posRepeat = transform.position;
		dirRepeat = Vector2.right * dir;
		distRepeat = distance;

		hit = Physics2D.Raycast(transform.position, Vector2.right * dir, distance, solidLayer);
		if (hit.collider != null) {
			d = (Vector3)hit.point - transform.position;
			distRepeat = d.magnitude;

			var obj = Instantiate(objArrow, transform.position + d, Quaternion.identity, hit.collider.transform);
			obj.transform.localScale = new Vector3(dir, 1, 1);
			obj.SetActive(true);

			var getHit = hit.collider.GetComponent<GetHit>();
			if (getHit != null) {
				getHit.addHit(boy, 1);
				AssetsTable.instantiateHit(hit.point, null);
			}
			else {
				StartCoroutine(fireRepeat());
			}
		}

		GameAssets.playSfx(AssetsTable.sfxArrow, 0.6f);
		objLine.transform.position = transform.position + d * 0.5f;
		// The line is centred at the midpoint and stretched by d.x, which is negative when facing
		// left.
		objLine.transform.localScale = new Vector3(d.x, 1, 1);
		objLine.SetActive(true);
		// Restarts the hide timer so an earlier shot's pending hideLine can't hide this line
		// early.
		CancelInvoke();
		Invoke("hideLine", delay);
	}

    Vector3 posRepeat, dirRepeat;
    float distRepeat;

	IEnumerator fireRepeat() {
		yield return new WaitForFixedUpdate();
		while (objLine.activeSelf) {
			if (fireRepeat2()) {
				yield break;
			}
			yield return new WaitForFixedUpdate();
		}

	}
    public bool fireRepeat2() 
	{
        hit = Physics2D.Raycast(posRepeat, dirRepeat, distRepeat, solidLayer);
        if (hit.collider != null)
        {
			var getHit = hit.collider.GetComponent<GetHit>();
			if (getHit != null) {
				getHit.addHit(boy, 1);
				AssetsTable.instantiateHit(hit.point, null);
				return true;
			}
        }
        return false;
    }

    /// <summary>
    /// Shared static raycast result, overwritten by fire and fireRepeat2.
    /// </summary>
    private static RaycastHit2D hit;
}
