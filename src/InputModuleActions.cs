/*
 * Keeps a second action set, separate from gameplay, for menus and wires its submit, cancel and
 * move actions into the InControl UI input module on the same object. Start stores the component
 * as a static singleton before calling reset, because reset finds the module through it. The
 * pause, cancel, submit and option3 properties read from the set this builds.
 */
using UnityEngine;
using InControl;


[RequireComponent(typeof(InControlInputModule))]
public class InputModuleActions : MonoBehaviour {
	private static InputModuleActions singleton = null;
	static InputActions inputActions;
	//---------------------------------
	static InputDevice virtualDevice;
	public static TDeviceStyle deviceStyle { get {
		return InputGame.getDeviceStyle(inputActions, virtualDevice);
	}}

	//------------------------------------------------------------------------------------------
	public static PlayerAction pause { get { return inputActions.pause; }}
	//------------------------------------------------------------------------------------------
	public static PlayerAction cancel { get { return inputActions.cancel; }}
	public static PlayerAction submit { get { return inputActions.submit; }}
	public static PlayerAction option3 { get { return inputActions.option3; }}
	//------------------------------------------------------------------------------------------
	void Start() {
		singleton = this;
		reset();
	}
	//------------------------------------------------------------------------------------------
	public static void reset() {
		// Joystick bindings are always included here. newInputActions reads InputGame.opControler,
		// so menus follow the same virtual device choice as gameplay.
		InputGame.newInputActions(ref inputActions, ref virtualDevice);

		InControlInputModule inputmodule = singleton.GetComponent<InControlInputModule>();
		if(inputmodule != null) {
			inputmodule.SubmitAction = inputActions.submit;
			inputmodule.CancelAction = inputActions.cancel;
			inputmodule.MoveAction = inputActions.axis;
		}
	}
}
