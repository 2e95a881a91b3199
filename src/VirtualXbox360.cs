/*
 * InControl input device that presents an Xbox 360 style controller built from Unity's legacy
 * Input axes and joystick buttons. The constructor declares stick, D-pad, trigger, bumper, face
 * and menu controls. Each Update reads the matching Unity inputs, stores them on those controls
 * and commits the tick. InputGame attaches it and binds an action set to it when the controller
 * option is 2.
 */
using UnityEngine;
using InControl;


public class VirtualXbox360 : InputDevice {
	const float LowerDeadZone			= 0.2f;
	const float UpperDeadZone			= 0.9f;

	public VirtualXbox360() : base("Xbox 360 Virtual") {
		DeviceClass = InputDeviceClass.Controller;
		DeviceStyle = InputDeviceStyle.Xbox360;

		AddControl(InputControlType.LeftStickLeft,	"Left Stick Left", 		LowerDeadZone, UpperDeadZone);
		AddControl(InputControlType.LeftStickRight, 	"Left Stick Right", 	LowerDeadZone, UpperDeadZone);
		AddControl(InputControlType.LeftStickUp, 		"Left Stick Up", 		LowerDeadZone, UpperDeadZone);
		AddControl(InputControlType.LeftStickDown, 	"Left Stick Down", 		LowerDeadZone, UpperDeadZone);

	    AddControl(InputControlType.DPadUp, 		"DPad Up");
		AddControl(InputControlType.DPadDown, 		"DPad Down");
		AddControl(InputControlType.DPadLeft, 		"DPad Left");
		AddControl(InputControlType.DPadRight, 		"DPad Right");

		// Unlike the PlayStation device, these triggers are analog and share the stick's dead
		// zones. A pull of 0.55 reads as (0.55 - 0.2) / 0.7 = 0.5.
		AddControl(InputControlType.LeftTrigger, 	"Left Trigger", 		LowerDeadZone, UpperDeadZone);
		AddControl(InputControlType.RightTrigger, "Right Trigger", 	LowerDeadZone, UpperDeadZone);
		AddControl(InputControlType.LeftBumper,		"Left Bumper");
		AddControl(InputControlType.RightBumper, 	"Right Bumper");
		
		AddControl(InputControlType.Action1, 		"A");
		AddControl(InputControlType.Action2, 		"B");
		AddControl(InputControlType.Action3, 		"X");
		AddControl(InputControlType.Action4, 		"Y");
		
		AddControl(InputControlType.Start, 		"Start");
		AddControl(InputControlType.Back, 			"Back");
	}

	public override void Update(ulong updateTick, float deltaTime) {
		Vector2 v = new Vector2(Input.GetAxis("all.horizontal"), Input.GetAxis("all.vertical"));
		UpdateLeftStickWithValue(v, updateTick, deltaTime);

		// One signed D-pad axis is split into two non-negative halves. A horizontal value of -1
		// gives DPadLeft 1 and DPadRight 0.
		v.Set(Input.GetAxis("xbox.dPadHorizontal"), Input.GetAxis("xbox.dPadVertical"));
		UpdateWithValue(InputControlType.DPadLeft, Mathf.Max(0, -v.x), updateTick, deltaTime);
		UpdateWithValue(InputControlType.DPadRight, Mathf.Max(0, v.x), updateTick, deltaTime);
		UpdateWithValue(InputControlType.DPadUp, Mathf.Max(0, v.y), updateTick, deltaTime);
		UpdateWithValue(InputControlType.DPadDown, Mathf.Max(0, -v.y), updateTick, deltaTime);

		UpdateWithState(InputControlType.LeftBumper, Input.GetKey(KeyCode.JoystickButton4), updateTick, deltaTime);
		UpdateWithState(InputControlType.RightBumper, Input.GetKey(KeyCode.JoystickButton5), updateTick, deltaTime);
		// The trigger axes xbox.leftTrigger and xbox.rightTrigger must be defined in the Input
		// Manager alongside the stick and D-pad axes.
		UpdateWithValue(InputControlType.LeftTrigger, Input.GetAxis("xbox.leftTrigger"), updateTick, deltaTime);
		UpdateWithValue(InputControlType.RightTrigger, Input.GetAxis("xbox.rightTrigger"), updateTick, deltaTime);

		// Face buttons map in order from button 0 to Action1 through button 3 to Action4. Bumpers
		// take buttons 4 and 5, Back takes 6 and Start takes 7.
		UpdateWithState(InputControlType.Action1, Input.GetKey(KeyCode.JoystickButton0), updateTick, deltaTime);
		UpdateWithState(InputControlType.Action2, Input.GetKey(KeyCode.JoystickButton1), updateTick, deltaTime);
		UpdateWithState(InputControlType.Action3, Input.GetKey(KeyCode.JoystickButton2), updateTick, deltaTime);
		UpdateWithState(InputControlType.Action4, Input.GetKey(KeyCode.JoystickButton3), updateTick, deltaTime);

		UpdateWithState(InputControlType.Start, Input.GetKey(KeyCode.JoystickButton7), updateTick, deltaTime);
		UpdateWithState(InputControlType.Back, Input.GetKey(KeyCode.JoystickButton6), updateTick, deltaTime);
		// Commit finalizes this tick's values for every control set above.
		Commit(updateTick, deltaTime);
	}
}
