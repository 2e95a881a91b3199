// Replacement for the InControl input plug-in (not its code): the mouse buttons an action can be bound to (value = the engine's KeyCode).
using UnityEngine;

namespace InControl {
	public enum Mouse { LeftButton = (int)KeyCode.Mouse0, RightButton = (int)KeyCode.Mouse1 }
}
