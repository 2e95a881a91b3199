/*
 * Connects Animator states to gameplay code. The extensions map ActorStates values to Animator
 * state names by their enum text, so each enum member used must match a state name in the
 * controller. Invoke is a one-shot timer that only fires when something polls its update. State is
 * the base StateMachineBehaviour that keeps a back-reference to its Actor. The move, bow and climb
 * subclasses write themselves into actor.state when entered, adjust physics and animator
 * parameters every frame, and hand control to one another through the Actor's stRoll, stClimb and
 * stMove fields.
 */
using UnityEngine;
using System;
public static class ExtensionEstado {

    public static bool IsName( this AnimatorStateInfo sInfo, ActorStates est ) {
        return sInfo.IsName( est.ToString() );
    }
    public static void Play( this Animator anim, ActorStates est ) {
        anim.Play( est.ToString() );
    }
    /// <summary>
    /// The delay is passed to CrossFade as the transition duration, so the new state blends in
    /// instead of waiting before it starts.
    /// </summary>
    public static void Play( this Animator anim, ActorStates est, float delay ) {
        anim.CrossFade( est.ToString(), delay );
    }
   
}

public class Invoke {
    public float time;
    public Action action;
    Action newAction;

    /// <summary>
    /// Schedules action to run once, time seconds from now; a later call replaces any pending
    /// action and deadline. newAction is also set so that update can tell whether the action
    /// rescheduled itself.
    /// </summary>
    public void invoke( Action action, float time ) {
        this.time = Time.time + time;
        this.action = this.newAction = action;
    }

    /// <summary>
    /// Runs the pending action once its deadline has passed. newAction is cleared first, so if the
    /// action calls invoke again the new action is kept; otherwise action becomes null and nothing
    /// runs again. Example: invoke(f, 2) at time 10 runs f on the first update at or after time 12.
    /// </summary>
    public void update() {
        if ( action != null && Time.time >= time ) {
            newAction = null;
            action();
            action = newAction;
        }
    }
}

public class State : StateMachineBehaviour {
    protected Actor actor;

    /// <summary>
    /// True only while this behaviour is the one the actor last recorded as current.
    /// </summary>
    public bool active { get { return actor.state == this; } }

    public Animator anim { get { return actor.anim; } }
    public Transform transform { get { return actor.transform; } }
    public Rigidbody2D rigb { get { return actor.rigb; } }
    public Colliders cols { get { return actor.cols; } }

    /// <summary>
    /// Called from Actor.Awake for each State on the Animator; subclasses call this first so the
    /// shortcut properties above resolve through the actor.
    /// </summary>
    public virtual void Init( Actor ator ) {
        actor = ator;
    }
}

public class StateBow : State {

    /// <summary>
    /// -1 while sliding down a wall (vertical speed under 1, touching a wall, not grounded),
    /// otherwise 1; it is the same test update uses.
    /// </summary>
    public float dir {

        get {
            if ( rigb.velocity.y < 1f &&
                 cols.wall.inCollision &&
                !cols.jump.inCollision ) {
                return -1f;
            }
            return 1f;
        }
    }

    public override void Init( Actor ator ) {
        base.Init(ator);
        actor.stBow = this;
    }

    public override void OnStateEnter( Animator animator, AnimatorStateInfo sInfo, int layerIndex ) {
        actor.state = this;
        actor.stBow = this;
        update();
    }
    public override void OnStateUpdate( Animator animator , AnimatorStateInfo sInfo, int layerIndex ) {
        update();
    }

    /// <summary>
    /// While wall sliding, vertical speed is forced to -1, so a rise of 0.4 becomes a fall of 1,
    /// and the blend parameter is set to 1 for the wall pose; otherwise blend is 0. The roll state
    /// then gets its per-frame check.
    /// </summary>
    void update() {
        var vel = rigb.velocity;
        float vv = 1f;

        if ( vel.y < vv &&
             cols.wall.inCollision &&
            !cols.jump.inCollision ) {

            vel.y = -vv;
            rigb.velocity = vel;
            anim.SetFloat( "blend", 1f );
        }
        else {
            anim.SetFloat( "blend", 0f );
        }

		actor.stRoll.checkAndPlay ();
    }
	/// <summary>
	/// True only when this state is current and the ground check touches something.
	/// </summary>
	public bool bBowVel(){
		if ( active && cols.jump.inCollision ) {

			return true;
		}
		return false;
	}
}
public class StateClimb : State {

    /// <summary>
    /// Set in play; exit reads its platform, so exit relies on play having run first.
    /// </summary>
    ILadder ladder;
    Vector2 move;

    /// <summary>
    /// Dead zone for vertical input: a move.y between -0.3 and 0.3 counts as no climbing input.
    /// </summary>
    const float limit = 0.3f;

    /// <summary>
    /// Climbing needs clear vertical input, an overlap on the ladder check and isSameTag on that
    /// check, all at once.
    /// </summary>
    public bool check {
        get {
            return (move.y <= -limit || move.y >= limit) && 
				cols.ladder.inCollision && 
				cols.ladder.isSameTag;
        }
    }

	/// <summary>
	/// Turns off collision between the capsule and the ladder's platform, so the body can pass
	/// through it while climbing, then switches the Animator to climb.
	/// </summary>
	public void play () {
        ladder = cols.ladder.col.GetComponent( typeof( ILadder ) ) as ILadder;
        Physics2D.IgnoreCollision( cols.capsule, ladder.platform, true );
        anim.Play( ActorStates.climb );
    }
   
	public bool checkAndPlay () {
		if (check){
			play();
			return true;
		}

		return false;

	}
	/// <summary>
	/// Undoes play and OnStateUpdate: collision with the platform comes back, control returns to
	/// movement through stMove.play, and gravity returns to 1.
	/// </summary>
	public void exit () {
        Physics2D.IgnoreCollision( cols.capsule, ladder.platform, false );
		actor.stMove.play();
		rigb.gravityScale = 1f;
    }

    public override void Init(Actor ator) {
        base.Init(ator);
       actor.stClimb = this;
    }

    /// <summary>
    /// Only rotation is frozen, which releases any X freeze that StateMove set while standing
    /// still.
    /// </summary>
    public override void OnStateEnter( Animator animator , AnimatorStateInfo sInfo, int layerIndex ) {
        actor.state = this;
        actor.stClimb = this;
		rigb.constraints = RigidbodyConstraints2D.FreezeRotation;
    }

    void setPosLadder( float y ) {
        cols.ladder.transform.localPosition = Vector3.up * y;
    }

    /// <summary>
    /// Moves the ladder check vertically and resizes its box to a strip 0.02 wide and h tall.
    /// </summary>
    void setPosLadder( float y , float h ) {
        cols.ladder.transform.localPosition = Vector3.up * y;
        ( cols.ladder.objCollider as BoxCollider2D ).size = new Vector2(0.02f, h);
    }


    /// <summary>
    /// Reads input into move, then shifts the ladder probe: higher and taller when pushing up,
    /// lower when pushing down, in the middle otherwise, before checking again whether to climb.
    /// </summary>
    public void update() {

        InputGame.moveUpdate( ref move );

        if ( move.y >= limit ) {
            setPosLadder( 0.27f, 0.5f );
        }
        else if ( move.y < -limit ) {
            setPosLadder( 0.12f, 0.4f );
        }
        else {
            setPosLadder( 0.22f, 0.4f );
        }

        actor.stClimb.checkAndPlay();
    }

    /// <summary>
    /// Leaves the climb once the ladder check loses contact. Otherwise gravity is switched off and
    /// vertical speed is the input times 3. While there is climbing input, X is pulled toward the
    /// ladder's centre at 8 times the offset: a ladder at x=5 with the actor at 4.9 adds 0.8 to
    /// horizontal speed. The animator's vel is the unscaled absolute input, so it is 0 when the
    /// stick is released on the ladder.
    /// </summary>
    public override void OnStateUpdate( Animator animator , AnimatorStateInfo sInfo,  int layerIndex ) {

        if ( !cols.ladder.inCollision ) {
            exit();
            return;
        }

        rigb.gravityScale = 0f;
        Vector2 vel = move;
        vel.x = rigb.velocity.x;
        anim.SetFloat( "vel", Mathf.Abs(vel.y) );
		if (move.y <= -limit || move.y >= limit) {

			vel.x += (cols.ladder.col.transform.position.x - actor.pos.x) * 8;
		}
        vel.y *= 3;
		rigb.velocity = vel;
    }
}

public class StateMove : State {

    /// <summary>
    /// The pawn cast to Player; its axis input decides between idle and run.
    /// </summary>
    Player boy;

    public void play() {
        update();
    }

    /// <summary>
    /// This state marks itself current already at init, so actor.state points to it before any
    /// state has been entered.
    /// </summary>
    public override void Init( Actor ator ) {
        base.Init( ator );

        actor.state = this;
        actor.stMove = this;

        boy = actor.pawn as Player;
    }

    public override void OnStateEnter( Animator animator , AnimatorStateInfo sInfo , int layerIndex ) {
        actor.state = this;
        actor.stMove = this;
    }
    public override void OnStateUpdate( Animator animator , AnimatorStateInfo sInfo, int layerIndex ) {
        update();
    }

    /// <summary>
    /// Chooses an animation from the contact checks. A wall slide clamps the fall to -1 as StateBow
    /// does; in the air, jump or fall depends on the sign of vertical speed; on the ground, idle is
    /// chosen when the input x is within 0.01 of zero, otherwise run. When grounded and almost
    /// still horizontally, X position is frozen as well, so the body holds its place. The roll
    /// check comes last.
    /// </summary>
    void update() {
        var vel = rigb.velocity;
        float vv = 1f;

        if ( vel.y < vv &&
             cols.wall.inCollision &&
            !cols.jump.inCollision ) {

            vel.y = -vv;
            rigb.velocity = vel;
            anim.Play( ActorStates.wall );
        }
        else if ( !cols.jump.inCollision ) {

            if ( vel.y > 0f ) {
                anim.Play( ActorStates.jump );
            }
            else {
                anim.Play( ActorStates.fall );
            }
        }

        if ( Mathf.Abs( vel.x ) <= 0.01f && cols.jump.inCollision ) {
            rigb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
        }
        else {
            rigb.constraints = RigidbodyConstraints2D.FreezeRotation;
        }

        if ( Mathf.Abs( boy.axis.x ) <= 0.01f && cols.jump.inCollision ) {
            anim.Play( ActorStates.idle );
        }
        else if ( cols.jump.inCollision ) {
            anim.Play( ActorStates.run );
        }

		actor.stRoll.checkAndPlay ();
    }
}
