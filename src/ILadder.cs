using UnityEngine;

/// <summary>
/// The platform on top of a ladder, ignored while climbing.
/// </summary>
public interface ILadder
{
    Collider2D platform { get; }
}
