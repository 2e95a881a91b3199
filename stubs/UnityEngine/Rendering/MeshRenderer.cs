// Stand-in for the Unity engine (not its code): a mesh renderer; with a TextMesh on its object it measures the text.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
        // A text line is characterSize * fontSize / 10 units high (fontSize 0 counts as 13, the
        // built-in font's size); each character is half a line high wide.
        public override Bounds bounds
        {
            get
            {
                TextMesh tm = GetComponent<TextMesh>();
                if (tm == null) return base.bounds;
                string[] lines = (tm.text ?? "").Split('\n');
                int longest = 0;
                foreach (string l in lines) longest = Mathf.Max(longest, l.Length);
                float line = tm.characterSize * (tm.fontSize > 0 ? tm.fontSize : 13) / 10f;
                return around(longest * line * 0.5f, lines.Length * line);
            }
        }
    }
}
