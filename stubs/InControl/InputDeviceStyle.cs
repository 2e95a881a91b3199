// Replacement for the InControl input plug-in (not its code): the pad family a device looks like (for button prompts).
namespace InControl {
	public enum InputDeviceStyle { Unknown, Xbox360, XboxOne, PlayStation2, PlayStation3, PlayStation4 }
}
