// Replacement for the InControl input plug-in (not its code): a pad (or the null device) with its controls, dead zones and per-frame values.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl {
	public class InputDevice {
		public static readonly InputDevice Null = new InputDevice("None");

		readonly Dictionary<InputControlType, (float lower, float upper)> deadZones = new Dictionary<InputControlType, (float, float)>();
		// staged: set this frame; values: published by the last Commit; previous: published by the one before.
		Dictionary<InputControlType, float> staged = new Dictionary<InputControlType, float>();
		Dictionary<InputControlType, float> values = new Dictionary<InputControlType, float>();
		Dictionary<InputControlType, float> previous = new Dictionary<InputControlType, float>();

		public string Name { get; }
		public InputDeviceClass DeviceClass { get; protected set; }
		public InputDeviceStyle DeviceStyle { get; protected set; }

		public InputDevice(string name) {
			Name = name;
		}

		public void AddControl(InputControlType type, string name) {
			AddControl(type, name, 0, 1);
		}
		public void AddControl(InputControlType type, string name, float lowerDeadZone, float upperDeadZone) {
			deadZones[type] = (lowerDeadZone, upperDeadZone);
		}

		public void UpdateWithState(InputControlType type, bool state, ulong updateTick, float deltaTime) {
			UpdateWithValue(type, state ? 1 : 0, updateTick, deltaTime);
		}
		public void UpdateWithValue(InputControlType type, float value, ulong updateTick, float deltaTime) {
			if (!deadZones.TryGetValue(type, out var zone)) return;
			float v = Math.Abs(value);
			staged[type] = v <= zone.lower ? 0 : v >= zone.upper ? 1 : (v - zone.lower) / (zone.upper - zone.lower);
		}
		public void UpdateLeftStickWithValue(Vector2 value, ulong updateTick, float deltaTime) {
			UpdateWithValue(InputControlType.LeftStickLeft, Math.Max(0, -value.x), updateTick, deltaTime);
			UpdateWithValue(InputControlType.LeftStickRight, Math.Max(0, value.x), updateTick, deltaTime);
			UpdateWithValue(InputControlType.LeftStickUp, Math.Max(0, value.y), updateTick, deltaTime);
			UpdateWithValue(InputControlType.LeftStickDown, Math.Max(0, -value.y), updateTick, deltaTime);
		}
		// Publishes this frame's staged values; a control not updated this frame reads 0.
		public void Commit(ulong updateTick, float deltaTime) {
			(previous, values, staged) = (values, staged, previous);
			staged.Clear();
		}

		public virtual void Update(ulong updateTick, float deltaTime) {
		}

		// Command is any of the menu buttons on a device that has no control of its own for it.
		internal float GetValue(InputControlType type, bool previousFrame) {
			if (type == InputControlType.Command && !deadZones.ContainsKey(type)) {
				return Math.Max(GetValue(InputControlType.Start, previousFrame),
					Math.Max(GetValue(InputControlType.Select, previousFrame), GetValue(InputControlType.Back, previousFrame)));
			}
			return (previousFrame ? previous : values).TryGetValue(type, out float v) ? v : 0;
		}
	}
}
