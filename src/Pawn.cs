/*
 * Base for actors that bundles status, colliders and actor, reaching the rigidbody and animator
 * through them.
 */
using UnityEngine;
using UnityEngine.UI;
public class Pawn : MonoBehaviour {
    [Header("Pawn")]
    public Status status;
    public Colliders cols;
    public Actor actor;

    public Rigidbody2D rigb { get { return cols.rigb; } }
    public Animator anim { get { return actor.anim; } }
}
