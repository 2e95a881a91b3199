/*
 * An enemy that hops in place. Each hop either turns it around or picks a random side, and it
 * moves faster after spotting something. The roof variant waits until a trigger-hitting raycast
 * finds a clear line to the Player, then drops and swaps its awake check for its view check. speed
 * stays true for half a second after the view check last reported a collision, which shortens the
 * hop delay and doubles the horizontal speed. Start removes the slime if SavePoint recorded its
 * death and otherwise adds it to the enemy total.
 */
using UnityEngine;

public class SlimeJump : Pawn, ICollider2DCheck, IStatus, IUnicId
{
	[Header("Slime Jump")]
	public uint _unicId;
	public bool onRoof = false;
	public GameObject alert;
	public SpriteAnim prefSplash;

	private const float delayJump = 1f;
	/// <summary>
	/// Scratch vector shared by all slimes. Each use writes it before reading it.
	/// </summary>
	private static Vector3 mov;

	private Vector3 pWater;
	private float _tJump;
	private float _tSpeed;
	private float _dir = -1f;

	public float tJump
	{
		get
		{
			return this._tJump - Time.time;
		}
		set
		{
			// The setter stores a deadline of 0.4 s plus a random share of the value, and the
			// getter returns the time left. A value of 1 gives a wait of 0.4 to 1.4 s.
			this._tJump = Time.time + .4f + Random.value * value;
		}
	}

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
		this.tJump = delayJump;
	}

	void Update()
	{
		if (this.onRoof)
		{
			this.awake();
			return;
		}

		mov = this.cols.rigb.velocity;

		this.speed = this.cols.view.inCollision;
		if (this.speed)
		{
			StatsCurrent.setView();
		}

		if (this.cols.water.inCollisionSameTag)
		{
			this.rigb.drag = 8;
			this.rigb.gravityScale = .4f;
			// The upward force grows with the depth below the recorded surface point, so the slime
			// bobs near the surface.
			this.rigb.AddForce(Vector2.up * (this.pWater.y - this.transform.position.y) * 300);
		}
		else
		{
			this.rigb.drag = 0;
			this.rigb.gravityScale = 1f;
		}

		if (this.tJump <= 0f)
		{
			if (this.cols.water.inCollisionSameTag || this.cols.jump.isOverlap())
			{
				// Hops come every 0.4 to 0.6 s while alerted, otherwise every 0.4 to 1.4 s.
				this.tJump = this.speed ? 0.2f : delayJump;
				mov.y = 9f;
				if (!this.speed)
				{
					// When the hole check does not overlap, the slime reverses on each hop.
					// Otherwise it picks a random side.
					if (!this.cols.hole.isOverlap())
					{
						this.dir = -this.dir;
					}
					else
					{
						this.dir = Random.value > 0.5f ? 1 : -1;
					}
				}
			}
		}

		if (this.cols.jump.inCollision)
		{
			// Freezing x while grounded stops sliding between hops. It moves sideways only in the
			// air, at 2 when alerted and 1 otherwise.
			this.rigb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
			mov.x = 0;
		}
		else
		{
			this.rigb.constraints = RigidbodyConstraints2D.FreezeRotation;
			mov.x = this.speed ? this.dir * 2 : this.dir * 1;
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

	private void splash()
	{
		SpriteAnim spr = Instantiate(this.prefSplash, this.pWater, Quaternion.identity);
		spr.gameObject.SetActive(true);
		Destroy(spr.gameObject, 0.8f);
	}

	static RaycastHit2D hit;

	private void awake()
	{
		if (!this.onRoof)
			return;

		if (this.cols.awake.inCollision)
		{
			// Aims slightly above the awake target's position.
			mov = cols.awake.col.transform.position + Vector3.up * 0.2f - transform.position;
			// Lets the raycast hit trigger colliders, then sets the flag back to false.
			Physics2D.queriesHitTriggers = true;
			hit = Physics2D.Raycast(this.transform.position, mov, mov.magnitude, this.cols.awake.layerMask);
			Physics2D.queriesHitTriggers = false;

			if ((hit.collider != null) && hit.collider.CompareTag("Player"))
			{
				this.onRoof = false;
				this.cols.awake.gameObject.SetActive(false);
				this.cols.view.gameObject.SetActive(true);
				this.rigb.gravityScale = 1;
				this.status.render.flipY = false;
				this.status.render.transform.localPosition = Vector3.zero;
				this.dir = mov.x > 0 ? 1 : -1;
				StatsCurrent.setView();
			}
		}
	}

	#region ICollider2DCheck implementation

	public void onColEnter(Collider2DCheck obj)
	{
		if (obj == this.cols.wall)
		{
			this.dir = -this.dir;
		}
		else if (obj == this.cols.water && this.cols.water.isSameTag)
		{
			hit = Physics2D.Raycast(this.cols.water.transform.position + Vector3.up, Vector3.down, 2, this.cols.water.layerMask);
			this.pWater = hit.point;
			this.splash();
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
		// Recording the id lets Start remove this slime when the scene loads again.
		SavePoint.addEvent(this.unicId, 0);
		AssetsTable.instantiateCoin(this.transform.position, this.transform.parent, 3);
		Destroy(this.gameObject);
	}
}
