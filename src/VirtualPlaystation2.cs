/*
 * InControl input device that presents a PlayStation 2 style controller built from Unity's legacy
 * Input axes and joystick buttons. The constructor declares the left stick, triggers, bumpers,
 * four face buttons, Start and Select. Each Update samples the raw Unity inputs, writes them into
 * those controls and commits the tick. InputGame attaches it and binds an action set to it when
 * the controller option is 3.
 */
using UnityEngine;
using InControl;


public class VirtualPlaystation2 : InputDevice {
	/// <summary>
	/// Stick values below 0.2 read as zero and values above 0.9 read as full, with the range
	/// between them rescaled.
	/// </summary>
	const float LowerDeadZone			= 0.2f;
	const float UpperDeadZone			= 0.9f;

	public VirtualPlaystation2() : base("Playstation 2 Virtual") {
		DeviceClass = InputDeviceClass.Controller;
		DeviceStyle = InputDeviceStyle.PlayStation2;

		AddControl(InputControlType.LeftStickLeft,	"Left Stick Left", 		LowerDeadZone, UpperDeadZone);
		AddControl(InputControlType.LeftStickRight, 	"Left Stick Right", 	LowerDeadZone, UpperDeadZone);
		AddControl(InputControlType.LeftStickUp, 		"Left Stick Up", 		LowerDeadZone, UpperDeadZone);
		AddControl(InputControlType.LeftStickDown, 	"Left Stick Down", 		LowerDeadZone, UpperDeadZone);
		
		// No D-pad controls are declared, so the D-pad bindings in InputActions have no source on
		// this device.
		AddControl(InputControlType.LeftTrigger, 	"Left Trigger");
		AddControl(InputControlType.RightTrigger, "Right Trigger");
		AddControl(InputControlType.LeftBumper,		"Left Bumper");
		AddControl(InputControlType.RightBumper, 	"Right Bumper");
		
		AddControl(InputControlType.Action1, 		"Cross");
		AddControl(InputControlType.Action2, 		"Circle");
		AddControl(InputControlType.Action3, 		"Square");
		AddControl(InputControlType.Action4, 		"Triangle");
		
		AddControl(InputControlType.Start, 		"Start");
		AddControl(InputControlType.Select, 	"Select");
	}

	public override void Update(ulong updateTick, float deltaTime) {
		// The stick reads Unity input axes named all.horizontal and all.vertical, which must exist
		// in the project's Input Manager settings.
		Vector2 v = new Vector2(Input.GetAxis("all.horizontal"), Input.GetAxis("all.vertical"));
		UpdateLeftStickWithValue(v, updateTick, deltaTime);

		// Triggers and bumpers are fed on/off button states from buttons 4 to 7 rather than analog
		// values.
		UpdateWithState(InputControlType.LeftBumper, Input.GetKey(KeyCode.JoystickButton6), updateTick, deltaTime);
		UpdateWithState(InputControlType.RightBumper, Input.GetKey(KeyCode.JoystickButton7), updateTick, deltaTime);
		UpdateWithState(InputControlType.LeftTrigger, Input.GetKey(KeyCode.JoystickButton4), updateTick, deltaTime);
		UpdateWithState(InputControlType.RightTrigger, Input.GetKey(KeyCode.JoystickButton5), updateTick, deltaTime);

		// Action1 takes button 2 and Action4 takes button 0, so jump and submit answer to this
		// device's button 2.
		UpdateWithState(InputControlType.Action1, Input.GetKey(KeyCode.JoystickButton2), updateTick, deltaTime);
		UpdateWithState(InputControlType.Action2, Input.GetKey(KeyCode.JoystickButton1), updateTick, deltaTime);
		UpdateWithState(InputControlType.Action3, Input.GetKey(KeyCode.JoystickButton3), updateTick, deltaTime);
		UpdateWithState(InputControlType.Action4, Input.GetKey(KeyCode.JoystickButton0), updateTick, deltaTime);

		// Start and Select come from buttons 9 and 8.
		UpdateWithState(InputControlType.Start, Input.GetKey(KeyCode.JoystickButton9), updateTick, deltaTime);
		UpdateWithState(InputControlType.Select, Input.GetKey(KeyCode.JoystickButton8), updateTick, deltaTime);

		// Commit finalizes this tick's state for every control updated above.
		Commit(updateTick, deltaTime);
	}
}
