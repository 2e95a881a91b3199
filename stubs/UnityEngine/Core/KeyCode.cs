// Stand-in for the Unity engine (not its code): key names.
namespace UnityEngine
{
    public enum KeyCode
    {
        Backspace,
        Tab,
        Return,
        Escape,
        Space,
        A,
        D,
        S,
        W,
        X,
        Z,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        KeypadEnter,
        Mouse0,
        Mouse1,
        JoystickButton0,
        JoystickButton1,
        JoystickButton2,
        JoystickButton3,
        JoystickButton4,
        JoystickButton5,
        JoystickButton6,
        JoystickButton7,
        JoystickButton8,
        JoystickButton9
    }
}
