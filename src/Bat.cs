/*
 * Bat enemy that sleeps until a Player-tagged collider enters its awake check. It then steers
 * toward that target with force and clamps its speed, and it reports spawn, lure and kill events
 * to the stats and save systems. Start destroys bats whose event 0 is already stored, which onDie
 * records, and it disables the component so FixedUpdate only runs once onColEnter sets the target.
 * While cols.water reports a same-tag collision, damage drops to 0 and speed is capped at 3.
 */
using UnityEngine;
using UnityEngine.UI;
public class Bat : Pawn, ICollider2DCheck, IStatus, IUnicId {
	[Header("Bat")]
	public uint _unicId;
	public GameObject alert;
	public SpriteAnim sAnim;
	public SetHit setHit;
	public AnimationCurve animMov;
	float tTarget;
	Transform target;
	Vector2 mov;
	/// <summary>
	/// A timed flag: setting true keeps it on for 0.5 s, and setting false does nothing, so it only
	/// lapses.
	/// </summary>
	public bool speed {
		get {
			return _tSpeed - Time.time >= 0;
		}
		set {
			if (value) {
				_tSpeed = Time.time + 0.5f;
			}
		}
	}
	float _tSpeed;
	float velMax {
		get {
			if (cols.water.inCollisionSameTag) {
				return 3;
			}
			// Example: 5 s after waking, the curve is sampled at 0.5 and scaled by 4 while speed
			// is on, else by 3.
			return animMov.Evaluate((Time.time - tTarget) / 10) * (speed ? 4f : 3f);
		}
	}
	void Start() {
		if (SavePoint.contains(unicId, 0)) {
			Destroy(gameObject);
			return;
		}
		StatsCurrent.setBat();
		StatsCurrent.singleton.maxEnemies++;
		enabled = false;
	}
	void FixedUpdate() {
		if (target == null) {
			return;
		}
		if (cols.water.inCollisionSameTag) {
			alert.SetActive(false);
			setHit.dano = 0;
		} else {
			setHit.dano = 1;
			speed = cols.view.inCollision;
			alert.SetActive(speed);
		}
		mov.Set(target.position.x - transform.position.x, target.position.y - transform.position.y);
		mov.Normalize();

		// Force pulls toward the target every step; the resulting velocity is then clamped to
		// velMax rather than scaling the force.
		rigb.AddForce(mov * 6);
		mov = rigb.velocity;
		if (mov.magnitude > velMax) {
			rigb.velocity = mov.normalized * velMax;
		}
	}
	public uint unicId {
		get { return _unicId; }
		set { _unicId = value; }
	}

    public void onColEnter(Collider2DCheck obj) {
		if (obj == cols.awake && obj.col.CompareTag("Player")) {
			enabled = true;
			tTarget = Time.time;
			target = obj.col.transform;
			sAnim.enabled = true;
			cols.awake.gameObject.SetActive(false);
			cols.view.gameObject.SetActive(true);
			cols.water.gameObject.SetActive(true);
			GameAssets.playSfx(AssetsTable.sfxBat, 0.3f);
			StatsCurrent.setView();
			StatsCurrent.setLureBat(_unicId);
		}
	}

    public void onColExit(Collider2DCheck obj) { }

    public void onHit() { }

    public void onDie() {
        StatsCurrent.addKill(1);
		StatsCurrent.setKillBat(enabled, _unicId);
        SavePoint.addEvent(unicId, 0);
        AssetsTable.instantiateCoin(transform.position, transform.parent, 3);
        Destroy(gameObject);
	}
}
