/*
 * A collectible that is tossed upward when spawned, sinks slowly in water and is picked up when a
 * GetHitItem accepts it. Start destroys it at once if SavePoint already holds its id, so a
 * collected item stays gone. Otherwise its collider is switched on half a second later, which lets
 * the toss play out before pickup is possible. On pickup the collect method for its type records
 * the id with SavePoint, detaches and shows the hit effect, and hides the item.
 */
using UnityEngine;

public class CoinBounce : MonoBehaviour, ICollider2DCheck, ICollectItem, IUnicId
{
	public uint _unicId;
	public TCollectItem _type;
	public int _coins = 1;
	public bool permanentEvent = false;
	public Rigidbody2D rigb;
	public Collider2D col;
	public Collider2DCheck water;
	public GameObject objHit;

	/// <summary>
	/// Set by the first accepted pickup, so later trigger contacts are ignored.
	/// </summary>
	private bool bPicked;

	private static RaycastHit2D hit;

	void Start()
	{
		if (SavePoint.contains(this.unicId, 0))
		{
			Destroy(this.gameObject);
			return;
		}

		if (rigb)
		{
			// The toss uses a random sideways speed in -1.2..1.2 and an upward speed of 8..10.
			rigb.velocity = new Vector2(1.2f * Random.Range(-1f, 1f), Random.Range(8f, 10f));
		}
		this.Invoke("active", .5f);
	}

	void FixedUpdate()
	{
		if (this.water == null)
		{
			return;
		}
		if (this.water.inCollisionSameTag)
		{
			// In water it gets heavy drag and reduced gravity. Both are restored after it leaves
			// the water.
			this.rigb.drag = 8;
			this.rigb.gravityScale = .4f;
		}
		else
		{
			this.rigb.drag = 0;
			this.rigb.gravityScale = 1f;
		}
	}

	void active()
	{
		this.col.enabled = true;
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (this.bPicked)
			return;

		GetHitItem hit = col.GetComponent<GetHitItem>();
		if (hit != null)
		{
			if (hit.collectItem(this))
			{
				this.bPicked = true;
				if (this.type == TCollectItem.coin)
				{
					this.collectCoin();
				}
				else if (this.type == TCollectItem.key)
				{
					this.collectKey();
				}
				else if (this.type == TCollectItem.cap)
				{
					this.collectCap();
				}
				else if (this.type == TCollectItem.heart)
				{
					this.collectHeart();
				}
			}
		}
	}

	#region ICollider2DCheck implementation
	
	public void onColEnter(Collider2DCheck obj)
	{
		if ((obj == this.water) && this.water.isSameTag)
		{
			// Casts down from one unit above the water check to find the surface point where the
			// splash is placed.
			hit = Physics2D.Raycast(this.water.transform.position + Vector3.up, Vector3.down, 2, this.water.layerMask);
			GameObject spr = AssetsTable.instantiateSplash(hit.point);
			spr.SetActive(true);
			Destroy(spr, 0.8f);
		}
	}
	
	public void onColExit(Collider2DCheck obj)
	{
	}
	
	#endregion

	#region ICollectItem implementation

	public TCollectItem type
	{
		get {
			return this._type;
		}
	}

	public int coins
	{
		get {
			return this._coins;
		}
	}

	public void collectCoin()
	{
		GameAssets.playSfx(AssetsTable.sfxCoin, .7f);
		this.collect();
	}
	
	public void collectKey()
	{
		this.collect();
	}

	public void collectCap()
	{
		this.collect();
	}

	public void collectHeart()
	{
		this.collect();
	}
	#endregion

	#region IUnicId implementation
	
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
	#endregion

	private void collect()
	{
		// The id is recorded with a second argument of 0, which matches the contains check in
		// Start.
		if (this.permanentEvent)
		{
			SavePoint.addPermanentEvent(this.unicId, 0);
		}
		else
		{
			SavePoint.addEvent(this.unicId, 0);
		}
		// The effect is detached before the item is deactivated so that it stays visible. It is
		// destroyed 0.1 s later.
		objHit.transform.parent = null;
		objHit.SetActive(true);
		Destroy(this.objHit, .1f);
		this.gameObject.SetActive(false);
	}
}
