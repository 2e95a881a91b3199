// Stand-in for the Unity engine (not its code): the UI event system holding the selected object.
using System;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        [NonSerialized] GameObject selected;

        public GameObject currentSelectedGameObject { get { return selected; } }

        void OnEnable()
        {
            if (current == null || !current.isActiveAndEnabled) current = this;
        }
        void OnDisable()
        {
            if (current == this) current = null;
        }

        // A change of selection sends OnSelect to the new object's active, enabled handlers.
        public void SetSelectedGameObject(GameObject selected)
        {
            if (selected == this.selected) return;
            this.selected = selected;
            if (selected == null) return;
            BaseEventData data = new BaseEventData();
            foreach (ISelectHandler h in selected.GetComponents<ISelectHandler>())
                if (!(h is Behaviour b) || b.isActiveAndEnabled) h.OnSelect(data);
        }
    }
}
