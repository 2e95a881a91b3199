/*
 * Tracks hit points for one object, with an invulnerability window after each hit, and forwards
 * death and hit events to a callback behaviour cast to IStatus. Subclasses override changeHp to
 * react to HP changes. It is called on Start, setHp, damage, healing and instant death.
 */
using UnityEngine;


public class Status : MonoBehaviour, IAddHit {
	[HideInInspector] public int hp;

	private float tHit;
	[HideInInspector] public bool vulnerable = true;
	private bool alive = true;

	[Header("References")]
	public SpriteRenderer render;
	public Behaviour callback;

	public int maxHp = 3;
	public float tInvulnerable = 1f;
	//------------------------------------------------------------------------------------------
	public bool isVulnerable { get {
		// Both the vulnerable flag and the cooldown must allow a hit. With tInvulnerable = 1 and a
		// hit at 10 s, further hits fail until Time.time passes 11.
		return vulnerable && Time.time > tHit + tInvulnerable;
	}}

	public bool isAlive { get {
		return alive;
	}}
	public bool isFull { get {
		return hp == maxHp;
	}}
	//------------------------------------------------------------------------------------------
	private void Start() {
		hp = maxHp;
		changeHp();
	}
	//------------------------------------------------------------------------------------------
	public bool onAddHit(int n) {
		return addHit(n);
	}
	public void onHitDie() {
		// If the object is already dead or at zero HP, this does nothing. Since both death paths
		// clear alive first, onDie runs at most once.
		if(!alive || hp <= 0) return;

		alive = false;
		hp = 0;
		changeHp();
		(callback as IStatus).onDie();
	}
	//------------------------------------------------------------------------------------------
	public virtual void changeHp() {}
	public void setHp(int hp) {
		this.hp = hp;
		changeHp();
	}

	public bool addHit(int n) {
		// Damage is rejected when the object is dead, inside the invulnerability window, already
		// at zero HP, or given a non-positive amount. The false result lets callers skip their own
		// reactions.
		if(!alive || !isVulnerable || hp <= 0 || n <= 0) return false;

		tHit = Time.time;

		// Example: hp 3 and n 5 give -2, which clamps to 0 and counts as death.
		hp = Mathf.Clamp(hp - n, 0, maxHp);
		changeHp();
		if(hp <= 0) {
			alive = false;
			(callback as IStatus).onDie();
		}
		else {
			(callback as IStatus).onHit();
		}
		return true;
	}

	public bool addHp(int n) {
		// Healing only applies while alive and below maxHp. With hp 2, maxHp 3 and n 5, the result
		// is 3.
		if(!alive || hp >= maxHp || n <= 0) return false;

		hp = Mathf.Clamp(hp + n, 0, maxHp);
		changeHp();
		return true;
	}
}
