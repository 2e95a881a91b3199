// Replacement for the InControl input plug-in (not its code): a group of actions updated together, optionally pinned to one device.
using System.Collections.Generic;

namespace InControl {
	public abstract class PlayerActionSet {
		readonly List<PlayerAction> actions = new List<PlayerAction>();
		InputDevice lastDevice;

		// When set, only this device drives the pad bindings.
		public InputDevice Device { get; set; }
		public InputDevice ActiveDevice { get { return lastDevice ?? InputDevice.Null; } }

		protected PlayerActionSet() {
			InputManager.addActionSet(this);
		}

		protected PlayerAction CreatePlayerAction(string name) {
			PlayerAction action = new PlayerAction();
			actions.Add(action);
			return action;
		}
		protected PlayerTwoAxisAction CreateTwoAxisPlayerAction(PlayerAction negativeX, PlayerAction positiveX, PlayerAction negativeY, PlayerAction positiveY) {
			return new PlayerTwoAxisAction(negativeX, positiveX, negativeY, positiveY);
		}

		// The set stops updating and is forgotten.
		public void Destroy() {
			InputManager.removeActionSet(this);
		}

		internal void update() {
			InputDevice device = Device ?? InputManager.ActiveDevice;
			if (device == InputDevice.Null) device = null;
			foreach (PlayerAction action in actions) {
				if (action.update(device)) lastDevice = device;
			}
		}
	}
}
