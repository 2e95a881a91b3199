/*
 * Holds one shared set of gameplay actions in static fields and reports which kind of controller
 * is in use. reset rebuilds the actions from the static opControler option. A value of 1 gives
 * keyboard-only bindings, and 2 or 3 attaches a virtual Xbox or PlayStation device that the
 * actions read from. The fire, jump, roll, action and axis properties read from that set, so
 * reset, called from Start, must run before they are used. moveUpdate turns the axis into a
 * smoothed movement vector.
 */
using UnityEngine;
using InControl;


public class InputGame : MonoBehaviour {
	static InputActions inputActions = null;
	static InputDevice virtualDevice;
	public static int opControler;
	public static int opLayout;
	//------------------------------------------------------------------------------------------
	public static TDeviceStyle deviceStyle { get {
		return getDeviceStyle(inputActions, virtualDevice);
	}}
	/// <summary>
	/// opLayout 1 or 2 forces the Xbox or PlayStation button layout. Any other value falls back to
	/// the detected device style.
	/// </summary>
	public static TDeviceStyle deviceLayout { get {
		if(opLayout == 1) return TDeviceStyle.Xbox;
		else if(opLayout == 2) return TDeviceStyle.Playstation;
		return getDeviceStyle(inputActions, virtualDevice);
	}}

	public static TDeviceStyle getDeviceStyle(InputActions inputActions, InputDevice virtualDevice) {
		// An attached virtual device takes priority over the action set's active device. With
		// neither present, keyboard is assumed.
		if(virtualDevice != null) {
			return getDeviceStyle2(virtualDevice.DeviceStyle);
		}
		else if(inputActions.ActiveDevice != null) {
			return getDeviceStyle2(inputActions.ActiveDevice.DeviceStyle);
		}
		return TDeviceStyle.Keyboard;
	}
	/// <summary>
	/// Unknown counts as keyboard, and any known style outside the Xbox and PlayStation families
	/// maps to Other.
	/// </summary>
	private static TDeviceStyle getDeviceStyle2(InputDeviceStyle idStyle) {
		switch(idStyle) {
			case InputDeviceStyle.Unknown: 
			return TDeviceStyle.Keyboard;
			case InputDeviceStyle.Xbox360:
			case InputDeviceStyle.XboxOne:
			return TDeviceStyle.Xbox;
			case InputDeviceStyle.PlayStation2:
			case InputDeviceStyle.PlayStation3:
			case InputDeviceStyle.PlayStation4:
			return TDeviceStyle.Playstation;
		}
		return TDeviceStyle.Other;
	}
	//--------------------------------
	// EXTENSÃO
	public static PlayerTwoAxisAction axis { get { return inputActions.axis; }}
	public static PlayerAction fire { get { return inputActions.fire; }}
	public static PlayerAction jump { get { return inputActions.jump; }}
	public static PlayerAction roll { get { return inputActions.roll; }}
	public static PlayerAction action { get { return inputActions.action; }}
	//------------------------------------------------------------------------------------------
	void Start() {
		reset();
	}
	//------------------------------------------------------------------------------------------
	public static void reset() {
		if(opControler == 1) { // TECLADO
			newInputActions(ref inputActions, ref virtualDevice, false);
		}
		else {
			newInputActions(ref inputActions, ref virtualDevice);
		}
	}
	//------------------------------------------------------------------------------------------
	public static void newInputActions(ref InputActions actions, ref InputDevice virtualDevice, bool bJoystickBindings = true) {
		// The previous set is destroyed before its reference is overwritten, so each reset starts
		// from a fresh set.
		if(actions != null) {
			actions.Destroy(); // LIMPA O GARBAGE COLLECTOR
		}
		actions = new InputActions(bJoystickBindings);

		// Any virtual device from an earlier call is detached and cleared first, so repeated
		// resets never leave two virtual devices attached.
		if(virtualDevice != null) {
			InputManager.DetachDevice(virtualDevice);
			virtualDevice = null;
		}
		if(opControler == 2) { // JOYSTICK XBOX
			virtualDevice = new VirtualXbox360();
			InputManager.AttachDevice(virtualDevice);
			// Assigning the device makes this action set read only the virtual device instead of
			// whichever device is active.
			actions.Device = virtualDevice;
		}
		else if(opControler == 3) { // JOYSTICK PLAYSTATION
			virtualDevice = new VirtualPlaystation2();
			InputManager.AttachDevice(virtualDevice);
			actions.Device = virtualDevice;
		}
	}
	//------------------------------------------------------------------------------------------
	const float sens			= 3f;
	const float limit			= 0.5f;
	//------------------------------------------------------------------------------------------
	public static void moveUpdate(ref Vector2 move) {
		PlayerTwoAxisAction axis = InputGame.axis;
		if(axis.X <= -limit || axis.X >= limit) {
			if(axis.X > 0) move.x = Mathf.Clamp(move.x + sens * Time.deltaTime, 0, 1);
			else move.x = Mathf.Clamp(move.x - sens * Time.deltaTime, -1, 0);
		}
		else if(move.x != 0) {
			if(move.x > 0) move.x = Mathf.Clamp(move.x - sens*2 * Time.deltaTime, 0, 1);
			else move.x = Mathf.Clamp(move.x + sens*2 * Time.deltaTime, -1, 0);
		}

		if(axis.Y <= -limit || axis.Y >= limit) {
			if(axis.Y > 0) move.y = Mathf.Clamp(move.y + sens * Time.deltaTime, 0, 1);
			else move.y = Mathf.Clamp(move.y - sens * Time.deltaTime, -1, 0);
		}
		else if(move.y != 0) {
			if(move.y > 0) move.y = Mathf.Clamp(move.y - sens*2 * Time.deltaTime, 0, 1);
			else move.y = Mathf.Clamp(move.y + sens*2 * Time.deltaTime, -1, 0);
		}
	}
}
