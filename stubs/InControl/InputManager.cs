// Replacement for the InControl input plug-in (not its code): the attached devices and the per-frame update of devices and action sets.
using System.Collections.Generic;
using UnityEngine;

namespace InControl {
	public static class InputManager {
		static readonly List<InputDevice> devices = new List<InputDevice>();
		static readonly List<PlayerActionSet> actionSets = new List<PlayerActionSet>();
		static ulong tick;

		static InputManager() {
			Engine.onBeginFrame += update;
		}

		public static InputDevice ActiveDevice { get { return devices.Count > 0 ? devices[devices.Count - 1] : InputDevice.Null; } }

		public static void AttachDevice(InputDevice device) {
			devices.Remove(device);
			devices.Add(device);
		}
		public static void DetachDevice(InputDevice device) {
			devices.Remove(device);
		}

		internal static void addActionSet(PlayerActionSet actionSet) {
			actionSets.Add(actionSet);
		}
		internal static void removeActionSet(PlayerActionSet actionSet) {
			actionSets.Remove(actionSet);
		}

		// Each frame after the engine reads Input and before the game's Start/FixedUpdate/Update.
		static void update() {
			tick++;
			foreach (InputDevice device in devices.ToArray()) device.Update(tick, Time.unscaledDeltaTime);
			foreach (PlayerActionSet actionSet in actionSets.ToArray()) actionSet.update();
		}
	}
}
