/*
 * An object told to move to a given position.
 */
using UnityEngine;

public interface IInstanceMove
{
    void instanceMove(Vector3 pos);
}
