// Replacement for the InControl input plug-in (not its code): what kind of device an InputDevice is.
namespace InControl {
	public enum InputDeviceClass { Unknown, Controller }
}
