/*
 * The player-controlled pawn. Each frame it turns input into a rigidbody velocity, with different
 * horizontal speeds for water, rolling, climbing and the bow. It also handles ice sliding,
 * dropping through platforms, jumps from ground, water or walls, and mushroom bounces.
 * Collider2DCheck callbacks from cols create splashes and parent the player to moving platforms.
 * Start restores hp, key and position from SavePoint when a statue id is set. It also unparents
 * the camera and fly transforms so they stop following this transform and its scale flip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : Pawn, IStatus, ICollider2DCheck, IInstanceMove, IOnCollectItem
{
	[Header("References")]
	public PlayerTable playerTable;
	public SpriteAnim prefSplash;
	public new Camera camera;
	public Bow bow;
	public Transform fly;
	public AudioSource steps;

	[Header("Player")]
	public float velocity = 5.0f;
	public float jump = 5;
	public float border = 1;
	public float rollVel = 10.0f;
	public float climbVel = 3.0f;

	[HideInInspector]
	public Vector2 axis = Vector2.zero;

	/// <summary>
	/// Facing direction, +1 or -1. It is also used as the x scale.
	/// </summary>
	private float _dir = 1;

	/// <summary>
	/// Set while time is paused, so a jump press right after unpausing is swallowed. It clears on
	/// the first frame without one.
	/// </summary>
	private bool ignoreJump = false;

	public float dir
	{
		get
		{
			return this._dir;
		}
	}

	public StatusHud statusHud
	{
		get
		{
			return this.status as StatusHud;
		}
	}

	void Start()
	{
		PlayerTable.singleton = this.playerTable;

		if (SavePoint.statueId != 0)
		{
			this.status.setHp(SavePoint.numLifes);
			this.statusHud.setKey(SavePoint.key);
			this.instanceMove(SavePoint.statuePos);
		}
		else
		{
			this.status.setHp(this.status.maxHp);
			this.statusHud.setKey(this.statusHud.key);
		}
		this.fly.parent = null;

		this.camera.transform.parent = null;
		this.statusHud.setCap(SavePoint.numCaps);
		this.statusHud.addCoin(0);
	}

	private Collider2D col1;
	private Collider2D col2;

	private static RaycastHit2D hit;
	
	void Update()
	{
		if (Time.timeScale == 0)
		{
			this.ignoreJump = true;
			return;
		}
		if (this.ignoreJump && InputGame.jump.WasPressed)
		{
			return;
		}
		else
		{
			this.ignoreJump = false;
		}
		InputGame.moveUpdate(ref axis);

		Vector3 mov = this.axis;

		if (this.cols.water.inCollisionSameTag)
		{
			this.rigb.drag = 8;
			this.rigb.gravityScale = .4f;
			mov.x *= this.velocity * 0.5f;
		}
		else
		{
			this.rigb.drag = 0;
			this.rigb.gravityScale = 1f;
			if (this.actor.stRoll.bRollVel())
			{
				mov.x *= this.rollVel;
			}
			else if (this.actor.stClimb.active)
			{
				mov.x *= 2;
			}
			else if (!this.actor.stBow.bBowVel())
			{
				mov.x *= this.velocity;
			}
		}


		if (this.cols.ice.inCollisionSameTag && this.cols.jump.inCollision)
		{
			// On ice while grounded, the player keeps 98% of the current horizontal speed and
			// blends in 2% of the input. For example, a speed of 5 with no input gives 4.9.
			mov.x = this.rigb.velocity.x * 0.98f + mov.x * 0.02f;
		}

		if (this.axis.y < -.5f)
		{
			// Restores any collision that an earlier drop-through ignored before a new pair is
			// chosen.
			this.clearIgnore();
			this.col1 = this.cols.capsule;
			this.col2 = this.cols.jump.col;
			if ((this.col2 != null) && (this.col2.CompareTag("platform") || this.col2.CompareTag("box")))
			{
				// Holding down over a platform or box lets the capsule pass through it for 0.8 s.
				// The jump and wall checks ignore it for the same time.
				Physics2D.IgnoreCollision(this.col1, this.col2, true);
				this.Invoke("clearIgnore", .8f);
				this.cols.jump.ignoreCollision(this.col2, .8f);
				this.cols.wall.ignoreCollision(this.col2, .8f);
			}
		}

		// Vertical speed comes from the rigidbody unless a jump or a bounce replaces it.
		mov.y = this.rigb.velocity.y;
		if (InputGame.jump.WasPressed)
		{
			if (this.cols.jump.isOverlap() || (this.cols.water.isOverlap() && this.cols.water.isSameTag))
			{
				mov.y = jump;
				if (this.cols.water.inCollisionSameTag)
				{
					GameAssets.playSfx(PlayerTable.sfxJumpWater, 0.8f);
				}
				else
				{
					GameAssets.playSfx(PlayerTable.sfxJump, 0.6f);
				}
			}
			else if (this.cols.wall.isOverlap())
			{
				mov.y = jump;
				GameAssets.playSfx(PlayerTable.sfxJump, 0.8f);
			}
		}
		// A bounce only counts while airborne and gives 1.3 times the jump speed.
		if (this.cols.mushroom.inCollision && !this.cols.jump.inCollision)
		{
			if (this.cols.mushroom.isSameTag)
			{
				mov.y = jump * 1.3f;
				this.cols.mushroom.col.GetComponent<InstanceMushroom>().jump();
			}
		}
		if (Mathf.Abs(axis.x) <= 0.01f || !this.cols.jump.inCollision)
		{
			steps.Stop();
		}
		
		this.rigb.velocity = mov;
		if (axis.x > 0 && this._dir < 0)
		{
			this._dir = 1;
			this.transform.localScale = new Vector3(this.dir, 1, 1);
		}
		else if (axis.x < 0 && this._dir > 0)
		{
			this._dir = -1;
			this.transform.localScale = new Vector3(this.dir, 1, 1);
		}
		this.actor.stClimb.update();
	}

	public void clearIgnore()
	{
		Physics2D.IgnoreCollision(this.col1, this.col2, false);
	}

	public void instanceMove(Vector3 pos)
	{
		pos.z = 0;
		transform.position = pos;
		gameObject.SetActive(true);
	}

	public void initTile(InstanceManager obj, TileData tData)
	{
	}

	public void onColEnter(Collider2DCheck obj)
	{
		if (obj == cols.water && cols.water.isSameTag)
		{
			hit = Physics2D.Raycast(cols.water.transform.position + Vector3.up, Vector3.down, 2, cols.water.layerMask);
			this.splash(hit.point);
		}
		else if (obj == cols.wall)
		{
			// A platform touched by the wall check is forced out of it, so it never acts as a
			// wall.
			if (obj.col.CompareTag("platform"))
			{
				obj.exitCollision();
			}
		}
		else if (obj == cols.jump)
		{
			this.enterPlatform();
		}
	}

	public void onColExit(Collider2DCheck obj)
	{
		if (obj == cols.jump)
		{
			this.exitPlatform();
		}
	}

	public void onHit()
	{
		AssetsTable.instantiateHit(transform.position + Vector3.up * 0.22f).color = Color.yellow;
		GameAssets.playSfx(PlayerTable.sfxHit);
	}

	public void onDie()
	{
		this.enabled = false;
		// Slow motion plays during the death animation, and reload resets it. Invoke uses scaled
		// time, so the 0.2 s delay lasts about 1 s of real time.
		Time.timeScale = 0.2f;
		anim.Play("die");
		this.onHit();
		this.Invoke("reload", .2f);
        // Dying within 5 units of the door unlocks an achievement. With no door the distance is
        // infinite.
        float distanceFromDoor = NpcDoor.singleton ? Vector3.Distance(NpcDoor.singleton.transform.position, this.transform.position) : Mathf.Infinity;
        if (distanceFromDoor < 5f)
		{
			SteamStatsAndAchievements.unlockAchievement(TAchievements.diedNear);
		}
	}

	void reload()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene(Application.loadedLevelName);
	}

	public bool onCollectItem(ICollectItem item)
	{
		if (item.type == TCollectItem.heart)
		{
			// A false result refuses the pickup. Here that only happens for a heart that addHp
			// rejects.
			if (!this.status.addHp(1))
			{
				return false;
			}
		}
		else if (item.type == TCollectItem.key)
		{
			this.statusHud.setKey(1);
		}
		else if (item.type == TCollectItem.cap)
		{
			this.statusHud.addCap(1);
		}
		// Every accepted item also adds its coins value.
		this.statusHud.addCoin(item.coins);

		return true;
	}

	private void splash(Vector3 pos)
	{
        if (!this.actor.stMove.active)
        {
            this.actor.stMove.play();
        }
		SpriteAnim spr = Instantiate(this.prefSplash, pos, Quaternion.identity);
		spr.gameObject.SetActive(true);
		Destroy(spr.gameObject, 0.8f);
	}

	private void enterPlatform()
	{
		// Parenting to a non-static platform makes the player ride along with it.
		// GetComponentInParent then reaches the platform through the new parent.
		if (this.cols.jump.col.CompareTag("platform") && !this.cols.jump.col.gameObject.isStatic)
		{
			this.transform.parent = this.cols.jump.col.transform;

			InstancePlatform platform = this.GetComponentInParent<InstancePlatform>();
			if (platform)
			{
				platform.activatePlatform(true);
			}
		}
	}

	private void exitPlatform()
	{
		if (this.cols.jump.col.CompareTag("platform"))
		{
			this.transform.parent = null;
		}
	}
}
