/// <summary>
/// Input device families used to pick a button style.
/// </summary>
public enum TDeviceStyle { Keyboard, Xbox, Playstation, Other }
