/*
 * Debug overlay that prints the active InControl device's name, class and style, and drops
 * Time.timeScale to 0.1 when Tab is pressed.
 */
using UnityEngine;
using InControl;

public class MoveDebug : MonoBehaviour {

	Vector2 move;
	//------------------------------------------------------------------------------------------
	void Update() {
		if(Input.GetKeyDown(KeyCode.Tab)) {
			Time.timeScale = 0.1f;
		}
	}
	void OnGUI () {
		GUILayout.Space(180);
		GUILayout.Label("Name: " + InputManager.ActiveDevice.Name);
		GUILayout.Label("DeviceClass: " + InputManager.ActiveDevice.DeviceClass);
		GUILayout.Label("DeviceStyle: " + InputManager.ActiveDevice.DeviceStyle);
	}
	private void debugMove() {
		PlayerTwoAxisAction axis = InputGame.axis;

		// Each call advances the stored move vector by one frame's step, so the value shown
		// depends on how often this runs.
		InputGame.moveUpdate(ref move);

		GUILayout.Space(20);
		GUILayout.Label("Sensitivity: " + axis.Sensitivity);
		GUILayout.Label("StateThreshold: " + axis.StateThreshold);
		GUILayout.Label("X: " + axis.X);
		GUILayout.Label("Y: " + axis.Y);
		GUILayout.Label("Value: " + axis.Value);
		GUILayout.Label("Vector: " + axis.Vector);
		GUILayout.Label("Move: " + move);
	}
}
