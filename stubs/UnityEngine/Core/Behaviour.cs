// Stand-in for the Unity engine (not its code): a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                bool was = isActiveAndEnabled;
                m_Enabled = value;
                Engine.enabledChanged(this, was);
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && !isDestroyed && _go != null && _go.activeInHierarchy; } }
    }
}
