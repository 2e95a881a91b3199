/*
 * Links a character's pawn and Animator to its state behaviours. Awake passes this actor to every
 * State on the Animator, so those states can reach the pawn's rigidbody and colliders and record
 * which state is current.
 */
using UnityEngine;

public class Actor : MonoBehaviour {
    public Pawn pawn;
    public Animator anim;
    [HideInInspector]
    public State state;
    [HideInInspector]
    public StateMove stMove;
    [HideInInspector]
    public StateBow stBow;
    [HideInInspector]
    public StateRoll stRoll;
    [HideInInspector]
    public StateClimb stClimb;

    public Colliders cols { get { return pawn.cols; } }
    public Rigidbody2D rigb { get { return pawn.cols.rigb; } }

    public Vector3 pos { get { return pawn.transform.position; } }

    virtual public void Awake() {
        setup();
    }

    void setup() {
        var ss = anim.GetBehaviours<State>();
        foreach (var s in ss) {
            s.Init( this );
        }
    }
}
