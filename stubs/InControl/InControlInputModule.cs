// Replacement for the InControl input plug-in (not its code): menu navigation: submit clicks the selection, move walks the menu's selectables.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace InControl {
	public class InControlInputModule : MonoBehaviour {
		public PlayerAction SubmitAction;
		// Read by the game's Menu itself.
		public PlayerAction CancelAction;
		public PlayerTwoAxisAction MoveAction;

		void Update() {
			EventSystem events = EventSystem.current;
			if (events == null) return;
			GameObject selected = events.currentSelectedGameObject;
			if (selected != null && !selected.activeInHierarchy) selected = null;
			if (selected != null && SubmitAction != null && SubmitAction.WasPressed) {
				submit(selected);
				return;
			}
			if (MoveAction == null) return;
			Vector2 last = MoveAction.LastVector;
			int x = edge(MoveAction.X, last.x), y = edge(MoveAction.Y, last.y);
			if (x == 0 && y == 0) return;
			if (selected == null) {
				Selectable first = Selectable.allSelectables.Find(usable);
				if (first != null) events.SetSelectedGameObject(first.gameObject);
			}
			else if (y != 0 || !changeValue(selected, x)) {
				// Up and left go to the previous selectable, down and right to the next.
				move(events, selected, y != 0 ? -y : x);
			}
		}

		// 1 or -1 on the frame the axis went past 0.5 that way, else 0.
		static int edge(float now, float before) {
			if (now > 0.5f && before <= 0.5f) return 1;
			if (now < -0.5f && before >= -0.5f) return -1;
			return 0;
		}

		static bool usable(Selectable selectable) {
			return selectable != null && selectable.interactable && selectable.isActiveAndEnabled;
		}

		static void submit(GameObject selected) {
			Button button = selected.GetComponent<Button>();
			if (usable(button)) button.onClick.Invoke();
			Toggle toggle = selected.GetComponent<Toggle>();
			if (usable(toggle)) toggle.isOn = !toggle.isOn;
		}

		static bool changeValue(GameObject selected, int x) {
			Slider slider = selected.GetComponent<Slider>();
			if (usable(slider)) {
				slider.value = Mathf.Clamp(slider.value + x * 0.1f * (slider.maxValue - slider.minValue), slider.minValue, slider.maxValue);
				return true;
			}
			Dropdown dropdown = selected.GetComponent<Dropdown>();
			if (usable(dropdown)) {
				dropdown.value = Mathf.Clamp(dropdown.value + x, 0, dropdown.options.Count - 1);
				return true;
			}
			return false;
		}

		// The menu is the nearest ancestor holding more than one usable selectable; hierarchy order, wrapping.
		static void move(EventSystem events, GameObject selected, int step) {
			for (Transform menu = selected.transform.parent; menu != null; menu = menu.parent) {
				List<Selectable> list = new List<Selectable>(menu.GetComponentsInChildren<Selectable>()).FindAll(usable);
				if (list.Count < 2) continue;
				int i = list.FindIndex(s => s.gameObject == selected);
				events.SetSelectedGameObject(list[i < 0 ? 0 : (i + step + list.Count) % list.Count].gameObject);
				return;
			}
		}
	}
}
