/*
 * Statue the player pays coins at, either to save progress or to buy a life. Start restores its
 * state from the save: a life statue already bought is immediately replaced by its broken sprite
 * and a heart, and the save statue matching SavePoint.statueId shows its half state. onInteraction
 * requires a live player, charges cost, then stores the save or a permanent event. On entry the
 * save statue rebuilds its prompt text, coin icons and backdrop.
 */
using UnityEngine;
using UnityEngine.UI;
public class NpcBuy : Interactive, IUnicId, IInstanceObject {
	public uint _unicId;
	public TBuy type;
	public int cost;
	public SpriteAnim full, hit;
	public Transform pos;
	public BG bg;
	public GameObject coin, but2;
	int id;

	void Start() {
        // init is skipped here because disableStatueLife deactivates this object.
        if (type == TBuy.life && SavePoint.contains(unicId, 0))
        {
            disableStatueLife(false);
            return;
        }
		if (type == TBuy.save && SavePoint.statueId == unicId)
		{
			halfStatueSave();
		}
		init();
	}

	public uint unicId {
		get { return _unicId; }
		set { _unicId = value; }
	}

	public void onInstanceObject(InstanceManager manager, TileData tData) {
        if (type == TBuy.save) {
            manager.statueSave = this;
        }
    }

	public enum TBuy { save, life };
	public void setTextSave() {
		if (SavePoint.wasSaved) {
			but.GetComponent<TextMesh>().text = LocalizationManager.getLocalizedValue("game saved");
			coin.SetActive(false);
			but2.SetActive(false);
		} else {
			but.GetComponent<TextMesh>().text = (LocalizationManager.getLocalizedValue("save") + ": 8x    ");
			coin.SetActive(true);
			but2.SetActive(true);
		}
		setBG();
	}

    public override void onEnter()
    {
		if (type == TBuy.save) {
			setTextSave();
		}
	}

	public override void onExit() {
	}

	public override void onInteraction() {
        Player boy = col.GetComponentInParent<Player>();
        if (boy && boy.status.isAlive) {
			// payCoins is evaluated last, so coins are charged only when the save type is set and
			// no save exists yet.
			if (type == TBuy.save && !SavePoint.wasSaved && boy.statusHud.payCoins(cost))
			{
				SavePoint.save(unicId, boy.status.hp, boy.statusHud.key);
                SavePoint.statuePos = pos.position;
				GameAssets.playSfx(AssetsTable.sfxSave, 0.6f);
				boy.statusHud.flash();
				fullStatueSave();
			} else if (type == TBuy.life && boy.statusHud.payCoins(cost)) {
				SavePoint.addPermanentEvent(unicId, 0);
                GameAssets.playSfx(AssetsTable.sfxBuy, 0.8f);
				disableStatueLife(true);
				StatsCurrent.numPayLifes++;
			}
		}
    }

	void disableStatueLife(bool anim = true) {
		AssetsTable.instantiateHeart (pos.position, null, unicId + 1);
		hit.enabled = anim;
		// hit is detached so it stays visible after this object is deactivated.
		hit.transform.parent = null;
		hit.gameObject.SetActive(true);
		gameObject.SetActive(false);

	}
    void halfStatueSave ()
    {
        full.gameObject.SetActive(false);
        hit.gameObject.SetActive(true);
    }

    void fullStatueSave()
    {
		hit.gameObject.SetActive(false);
		full.gameObject.SetActive(true);
    }
	public void setBG() {
		// The backdrop width is the text width plus 0.15, with a minimum of 0.5; for text 2 wide
		// this gives 2.15, a scale of 4.3, and end caps at ±1.075.
		float sizeBg = bg.render.bounds.size.x + 0.15f;
		if (sizeBg < 0.5f) {
			sizeBg = 0.5f;
		}
		bg.bg.transform.localScale = new Vector3(sizeBg * 2, 1, 1);
		bg.left.transform.localPosition = Vector3.left * sizeBg * 0.5f;
		bg.right.transform.localPosition = Vector3.right * sizeBg * 0.5f;
	}

	[System.Serializable]
	public class BG {
		public Renderer render;
		public SpriteRenderer bg, left, right;
	}
}
