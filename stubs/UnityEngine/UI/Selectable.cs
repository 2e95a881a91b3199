// Stand-in for the Unity engine (not its code): the base of UI controls that take the selection.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors;
        public Graphic targetGraphic;

        // The target graphic as an Image; without one, the Image on this object.
        public Image image
        {
            get { return targetGraphic != null ? targetGraphic as Image : GetComponent<Image>(); }
        }

        // Enabled selectables on live, active objects, in creation order (what navigation moves among).
        public static List<Selectable> allSelectables { get { return Engine.Live<Selectable>().FindAll(s => s.enabled); } }
    }
}
