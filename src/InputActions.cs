/*
 * Defines the game's named player actions with InControl and gives them default keyboard and mouse
 * bindings, plus controller bindings when asked. The constructor creates every action first,
 * builds the two-axis movement action from the four directional ones, and then adds the bindings.
 * Several keys feed more than one action, so one press can drive movement, jumping and menu input
 * at the same time.
 */
using InControl;


public class InputActions : PlayerActionSet {
	// CONTROLE
	public PlayerAction left;
	public PlayerAction right;
	public PlayerAction up;
	public PlayerAction down;
	public PlayerTwoAxisAction axis;

	// ACTION
	public PlayerAction fire;
	public PlayerAction jump;
	public PlayerAction roll;
	public PlayerAction action;

	// MENU
	public PlayerAction pause;

	public PlayerAction submit;
	public PlayerAction cancel;
	public PlayerAction option3;
	//------------------------------------------------------------------------------------------
	public InputActions(bool bJoystickBindings) {
		// CONTROLE
		left =  CreatePlayerAction("Move Left");
		right =  CreatePlayerAction("Move Right");
		down =  CreatePlayerAction("Move Down");
		up =  CreatePlayerAction("Move Up");
		// The arguments go negative then positive for each dimension: left and right for X, down
		// and up for Y. This order sets the sign of each axis.
		axis =  CreateTwoAxisPlayerAction(left, right, down, up);

		// ACTION
		fire =  CreatePlayerAction("Fire");
		jump =  CreatePlayerAction("Jump");
		roll =  CreatePlayerAction("Roll");
		action = CreatePlayerAction("Action");

		// MENU
		pause =  CreatePlayerAction("Pause");
		submit =  CreatePlayerAction("Submit");
		cancel =  CreatePlayerAction("Cancel");
		option3 =  CreatePlayerAction("Option3");

		// Bindings are added only after every action exists, because both binding methods
		// dereference all the action fields.
		createKeyboardBindings();
		if(bJoystickBindings) createJoystickBindings();
	}
	public void createKeyboardBindings() {
		// CONTROLE
		up.AddDefaultBinding(Key.UpArrow);
		up.AddDefaultBinding(Key.W);
		down.AddDefaultBinding(Key.DownArrow);
		down.AddDefaultBinding(Key.S);
		left.AddDefaultBinding(Key.LeftArrow);
		left.AddDefaultBinding(Key.A);
		right.AddDefaultBinding(Key.RightArrow);
		right.AddDefaultBinding(Key.D);

		// ACTION
		fire.AddDefaultBinding(Key.Z);
		fire.AddDefaultBinding(Mouse.LeftButton);
		// Up and W also jump, and Down and S also trigger action. Pressing up therefore moves the
		// axis and jumps together.
		jump.AddDefaultBinding(Key.UpArrow);
		jump.AddDefaultBinding(Key.W);
		jump.AddDefaultBinding(Key.Space);
		roll.AddDefaultBinding(Key.X);
		roll.AddDefaultBinding(Mouse.RightButton);
		action.AddDefaultBinding(Key.DownArrow);
		action.AddDefaultBinding(Key.S);

		// MENU
		pause.AddDefaultBinding(Key.Escape);
		submit.AddDefaultBinding(Key.Space);
		submit.AddDefaultBinding(Key.Return);
		submit.AddDefaultBinding(Key.PadEnter);
		cancel.AddDefaultBinding(Key.Escape);
		cancel.AddDefaultBinding(Key.Backspace);
		option3.AddDefaultBinding(Key.Tab);
	}

	/// <summary>
	/// Controller bindings use InControl's standard control types, so they apply to any device that
	/// exposes those controls, including the virtual controller classes that add them.
	/// </summary>
	public void createJoystickBindings() {
		// CONTROLE
		up.AddDefaultBinding(InputControlType.LeftStickUp);
		up.AddDefaultBinding(InputControlType.DPadUp);
		down.AddDefaultBinding(InputControlType.LeftStickDown);
		down.AddDefaultBinding(InputControlType.DPadDown);
		left.AddDefaultBinding(InputControlType.LeftStickLeft);
		left.AddDefaultBinding(InputControlType.DPadLeft);
		right.AddDefaultBinding(InputControlType.LeftStickRight);
		right.AddDefaultBinding(InputControlType.DPadRight);

		// ACTION
		fire.AddDefaultBinding(InputControlType.Action3);
		fire.AddDefaultBinding(InputControlType.RightTrigger);
		fire.AddDefaultBinding(InputControlType.LeftBumper);
		jump.AddDefaultBinding(InputControlType.Action1);
		roll.AddDefaultBinding(InputControlType.Action2);
		roll.AddDefaultBinding(InputControlType.LeftTrigger);
		roll.AddDefaultBinding(InputControlType.RightBumper);
		action.AddDefaultBinding(InputControlType.Action4);

		// MENU
		pause.AddDefaultBinding(InputControlType.Command);
		// Action1 serves both jump and submit, and Action2 serves both roll and cancel. This
		// matches how Space is shared by jump and submit on the keyboard.
		submit.AddDefaultBinding(InputControlType.Action1);
		cancel.AddDefaultBinding(InputControlType.Action2);
		option3.AddDefaultBinding(InputControlType.Action4);
	}
}
