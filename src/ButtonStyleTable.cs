/*
 * Asset holding shared UI styling: a color tint block, per-role font settings and UI sound clips.
 * setAllStyles copies the color block onto every Selectable under a root, inactive ones included.
 * setAllText gives each Text a font setting chosen by what its parent object holds.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu]
public class ButtonStyleTable : ScriptableObject
{
    [System.Serializable]
    public class TText
    {
        public Font font;
        public FontStyle fontStyle;
        public int fontSize;

        public void setText(Text text)
        {
            text.font = font;
            text.fontStyle = fontStyle;
            text.fontSize = fontSize;
        }
    }

    [Header("Color Tint")]
    public ColorBlock colors;
    public SpriteState sprites;
    [Header("Font & Size")]
    public TText normal;
    public TText dropDown;
    public TText dropDownItem;
    [Header("Effects")]
    public AudioClip sfxSelect;
    public AudioClip sfxSubmit;
    public AudioClip sfxCancel;
    public AudioClip sfxPauseIn;
    public AudioClip sfxPauseOut;

    public void setAllStyles(GameObject _this)
    {
        Selectable[] list = _this.GetComponentsInChildren<Selectable>(true);
        foreach (Selectable s in list)
        {
            s.colors = colors;
        }
    }
    public void setAllText(GameObject _this)
    {
        Text[] list = _this.GetComponentsInChildren<Text>(true);
        foreach (Text t in list)
        {
            Transform pai = t.transform.parent;
            // The checks run in order: a Dropdown parent gets dropDown, a Toggle parent gets
            // dropDownItem, and anything else gets normal.
            if (pai.GetComponent<Dropdown>() != null)
                dropDown.setText(t);
            else if (pai.GetComponent<Toggle>() != null)
                dropDownItem.setText(t);
            else
                normal.setText(t);
        }
    }

}
