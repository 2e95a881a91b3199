/*
 * A walking enemy that patrols at 2, turns at walls and when its hole check is empty, and speeds
 * up to 4 for half a second after its view check sees something. Water adds drag, lowers gravity
 * and cuts horizontal speed to 60%, so 4 becomes 2.4. Start asks SavePoint whether it still
 * exists, and onDie records its id.
 */
using UnityEngine;

public class SlimeStep : Pawn, ICollider2DCheck, IStatus, IUnicId
{
	[Header("Slime Step")]
	public uint _unicId;
	public GameObject alert;

	private float _tSpeed;
	private float _dir = -1f;

	public bool speed
	{
		get
		{
			return this._tSpeed - Time.time >= 0f;
		}
		set
		{
			if (value)
			{
				this._tSpeed = Time.time + .5f;
			}
		}
	}

	void Start()
	{
		if (SavePoint.contains(this.unicId, 0))
		{
			Destroy(this.gameObject);
			return;
		}
		StatsCurrent.singleton.maxEnemies++;
	}

	void Update()
	{
		// Reverses whenever the hole check neither reports a collision nor overlaps anything.
		if (!this.cols.hole.inCollision && !this.cols.hole.isOverlap())
			this.dir = -this.dir;

		this.speed = this.cols.view.inCollision;
		if (this.speed)
		{
			StatsCurrent.setView();
		}

		if (this.cols.water.inCollisionSameTag)
		{
			this.rigb.drag = 8;
			this.rigb.gravityScale = .4f;
		}
		else
		{
			this.rigb.drag = 0;
			this.rigb.gravityScale = 1f;
		}

		var mov = this.cols.rigb.velocity;
		mov.x = this.speed ? this.dir * 4 : this.dir * 2;
		if (this.cols.water.inCollisionSameTag)
		{
			mov.x *= .6f;
		}
		this.alert.SetActive(this.speed);
		this.cols.rigb.velocity = mov;
	}

	public virtual float dir
	{
		get
		{
			return this._dir;
		}
		set
		{
			this._dir = value;
			// The x scale is the negative of dir, so dir -1 gives scale +1.
			this.transform.localScale = new Vector3(-this.dir, 1, 1);
		}
	}

	#region ICollider2DCheck implementation

	public void onColEnter(Collider2DCheck obj)
	{
		if (obj == this.cols.wall)
		{
			this.dir = -this.dir;
		}
	}

	public void onColExit(Collider2DCheck obj)
	{
	}

	#endregion

	public uint unicId
	{
		get
		{
			return this._unicId;
		}
		set
		{
			this._unicId = value;
		}
	}

	public void onHit()
	{
	}

	public void onDie()
	{
		StatsCurrent.addKill(1);
		SavePoint.addEvent(this.unicId, 0);
		AssetsTable.instantiateCoin(this.transform.position, this.transform.parent, 2);
		Destroy(this.gameObject);
	}
}
