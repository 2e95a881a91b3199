// Replacement for the InControl input plug-in (not its code): the pad controls a device offers and an action can be bound to.
namespace InControl {
	public enum InputControlType {
		LeftStickUp, LeftStickDown, LeftStickLeft, LeftStickRight,
		DPadUp, DPadDown, DPadLeft, DPadRight,
		LeftTrigger, RightTrigger, LeftBumper, RightBumper,
		Action1, Action2, Action3, Action4,
		Start, Select, Back, Command
	}
}
