// Replacement for the InControl input plug-in (not its code): one action, fed by its key, mouse and pad bindings.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl {
	public class PlayerAction {
		readonly List<KeyCode> keys = new List<KeyCode>();
		readonly List<InputControlType> controls = new List<InputControlType>();

		public float Value { get; private set; }
		internal float LastValue { get; private set; }
		public bool IsPressed { get { return Value > 0; } }
		public bool WasPressed { get { return Value > 0 && LastValue <= 0; } }

		internal PlayerAction() {
		}

		public void AddDefaultBinding(Key key) {
			keys.Add((KeyCode)key);
		}
		public void AddDefaultBinding(Mouse button) {
			keys.Add((KeyCode)button);
		}
		public void AddDefaultBinding(InputControlType control) {
			controls.Add(control);
		}

		// This frame's and the last frame's state come from the sources themselves, so a set made
		// while a key is held does not see a new press. Returns true when a pad control drove it.
		internal bool update(InputDevice device) {
			float now = 0, before = 0, pad = 0;
			foreach (KeyCode key in keys) {
				if (Input.GetKey(key)) now = 1;
				if (Input.GetKey(key) ? !Input.GetKeyDown(key) : Input.GetKeyUp(key)) before = 1;
			}
			if (device != null) {
				foreach (InputControlType control in controls) {
					pad = Math.Max(pad, device.GetValue(control, false));
					before = Math.Max(before, device.GetValue(control, true));
				}
			}
			Value = Math.Max(now, pad);
			LastValue = before;
			return pad > 0;
		}
	}
}
