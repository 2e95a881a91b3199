/*
 * Level exit door that can require a key. Entering while it is locked spends a key if the HUD has
 * one, records the unlock and swaps to the unlocked visuals, whose prompt becomes unlockButs. A
 * door already unlocked in the save starts unlocked with no animation. Interacting with an
 * unlocked door as a live player runs the end-of-level achievement checks, loads the next level
 * and saves. A locked door also flags its map as using a key, and the most recently started door
 * is kept in singleton.
 */
using UnityEngine;
using UnityEngine.UI;
public class NpcDoor : Interactive, IUnicId, IInstanceObject {
	public static NpcDoor singleton;
    [Header("Door")]
	public uint _unicId;
	public bool locked;
	public GameObject normal, unlockButs;
	public SpriteAnim unlockAnim;

	void Start() {
		singleton = this;
		init();
        if (locked && SavePoint.contains(unicId, 0))
        {
            unlockDoor(false);
        }
	}
    void unlockDoor(bool anim) {
		locked = false;
        normal.SetActive(false);
        unlockAnim.gameObject.SetActive(true);
        unlockAnim.enabled = anim;        
        but.SetActive(false);
        but = unlockButs;
        but.SetActive(anim);
	}

    public override void onEnter()
    {
        Player boy = col.GetComponentInParent<Player>();
        // Short-circuit: useKey is only called while the door is locked.
        if (locked && boy.statusHud.useKey()) {
            SavePoint.addEvent(unicId, 0);
            unlockDoor(true);
            
        }
    }

	public uint unicId {
		get { return _unicId; }
		set { _unicId = value; }
	}

	public void onInstanceObject(InstanceManager manager, TileData tData) {
        if (locked) {
            manager.instanceMap.useKey = true;
        }
    }

    public override void onInteraction() {
        Player boy = col.GetComponentInParent<Player>();
        if(locked) {
            but.SetActive(true);
        } else if (boy && boy.status.isAlive) {
			StatsCurrent.checkAchievements_endLevel(SavePoint.numCaps >= 3);
			boy.statusHud.checkAchievements_endLevel();
            SaveMaster.loadNextLevel(SavePoint.numCaps);
			SaveMaster.save();
        }
    }
}
