// Stand-in for the Unity engine (not its code): a UI text label.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public FontStyle fontStyle;
        public int fontSize = 14;

        // A plain estimate, as nothing is laid out: each character is half the font size wide.
        public float preferredWidth { get { return (text == null ? 0 : text.Length) * fontSize * 0.5f; } }
    }
}
