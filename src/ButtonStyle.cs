/*
 * Holds a button style table reference on a GameObject.
 */
using UnityEngine;

public class ButtonStyle : MonoBehaviour
{
    public ButtonStyleTable buttonStyle;
}
