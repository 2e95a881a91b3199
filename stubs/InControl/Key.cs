// Replacement for the InControl input plug-in (not its code): the keyboard keys an action can be bound to (value = the engine's KeyCode).
using UnityEngine;

namespace InControl {
	public enum Key {
		UpArrow = (int)KeyCode.UpArrow, DownArrow = (int)KeyCode.DownArrow,
		LeftArrow = (int)KeyCode.LeftArrow, RightArrow = (int)KeyCode.RightArrow,
		W = (int)KeyCode.W, A = (int)KeyCode.A, S = (int)KeyCode.S, D = (int)KeyCode.D,
		Z = (int)KeyCode.Z, X = (int)KeyCode.X, Space = (int)KeyCode.Space, Tab = (int)KeyCode.Tab,
		Return = (int)KeyCode.Return, PadEnter = (int)KeyCode.KeypadEnter,
		Escape = (int)KeyCode.Escape, Backspace = (int)KeyCode.Backspace
	}
}
