/*
 * Roll state for an actor. check decides whether a roll may start, and play starts the roll
 * animation. The animator enter and exit callbacks clear and restore the pawn's vulnerable flag
 * for the roll's duration. bRollVel turns true, while the state is active, once the jump collider
 * has touched something since entering.
 */
using UnityEngine;
 
public class StateRoll : State {
	private bool bFriction;
	//------------------------------------------------------------------------------------------
	public StateRoll() {
	}
	/// <summary>
	/// A roll needs the roll input held, no contact with water of the same tag, no contact with a
	/// wall, and horizontal speed above 0.1. Standing still never starts one.
	/// </summary>
	public bool check { get {
		return 
		InputGame.roll.IsPressed && 
		!cols.water.inCollisionSameTag && 
		!cols.wall.inCollision && 
		Mathf.Abs(rigb.velocity.x) > 0.1f;
	}}
	//------------------------------------------------------------------------------------------
	public void play() {
		anim.Play(ActorStates.roll);
	}
	public bool checkAndPlay() {
		if(check) {
			play();
			return true;
		}
		return false;
	}
	//------------------------------------------------------------------------------------------
	public override void Init(Actor ator) {
		base.Init(ator);
		actor.stRoll = this;
  	}
	//--------------------------------
	public override void OnStateEnter(Animator animator, AnimatorStateInfo sInfo, int layerIndex) {
		actor.state = this;
		actor.stRoll = this;
		// The flag is reset on every entry, so each roll begins without friction until the jump
		// collider first registers contact.
		bFriction = false;
		actor.pawn.status.vulnerable = false;
	}
	public override void OnStateExit(Animator animator, AnimatorStateInfo sInfo, int layerIndex) {
		actor.pawn.status.vulnerable = true;
	}
	//------------------------------------------------------------------------------------------
    public bool bRollVel() {
		if(cols.jump.inCollision) {
			bFriction = true;
		}
    	// Once set, bFriction stays true for the rest of this roll even if the contact ends.
    	return active && bFriction;
    }
	//------------------------------------------------------------------------------------------
}
