/*
 * Plays interface sounds from the parent Menu's style table through the nearest parent
 * AudioSource: select on hover, on selection or on slider change, and submit or cancel on
 * activation. Start hooks only the first control it finds, checked in the order button, dropdown,
 * toggle, slider; buttons that also carry a ButtonBack get the cancel sound. A static mute
 * deadline shared by all instances silences every sound briefly after a submit or a menu change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonSfx : MonoBehaviour, IPointerEnterHandler, ISelectHandler
{
    /// metodos estaticos e variáveis ///

    private static float _tMute = 0;
    /// <summary>
    /// Reads as the seconds left until the deadline, negative once it has passed. Setting 0.1 mutes
    /// for the next 0.1 unscaled seconds, so it still works while timeScale is 0.
    /// </summary>
    public static float tMute
    {
        get
        { return _tMute - Time.unscaledTime; }
        set
        { _tMute = Time.unscaledTime + value; }
    }



    private ButtonStyleTable buttonStyle;
    private AudioSource audioSource;
    private bool usePointEnter = true;

    void Start()
    {
        buttonStyle = GetComponentInParent<Menu>().buttonStyle;
        audioSource = GetComponentInParent<AudioSource>();

        Button button = GetComponent<Button>();
        if (button != null)
        {
            if (GetComponent<ButtonBack>())
            { button.onClick.AddListener(sfxCancel); }
            else
            { button.onClick.AddListener(sfxSubmit); }

            return;
        }

        Dropdown drop = GetComponent<Dropdown>();
        if (drop != null)
        {
            drop.onValueChanged.AddListener(sfxSubmit2);

            return;
        }

        Toggle toggle = GetComponent<Toggle>();
        if (toggle != null)
        {
            // Toggles inside a dropdown get no submit sound of their own, since the dropdown's
            // value change plays it, and they disable themselves on first hover.
            if(GetComponentInParent<Dropdown>() == null)
            { toggle.onValueChanged.AddListener(sfxSubmit3); }
            else
            { usePointEnter = false; }
            return;
        }

        Slider slider = GetComponent<Slider>();
        if (slider != null)
        {
            slider.onValueChanged.AddListener(sfxSelect2);

            return;
        }
    }


    public void playSfx(AudioClip clip)
    {
        if (tMute <= 0)
        { audioSource.PlayOneShot(clip); }
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        if (usePointEnter)
        { playSfx(buttonStyle.sfxSelect); }
        else
        { enabled = false; }
    }
    public void OnSelect(BaseEventData eventData)
    {
        // Selection can arrive before Start has run, so the references are fetched here if still
        // missing.
        if(audioSource == null)
        {
            buttonStyle = GetComponentInParent<Menu>().buttonStyle;
            audioSource = GetComponentInParent<AudioSource>();
        }
        playSfx(buttonStyle.sfxSelect);
    }

    private void sfxSelect2(float f)
    { playSfx(buttonStyle.sfxSelect); }
    private void sfxSubmit()
    {
        playSfx(buttonStyle.sfxSubmit);
        tMute = 0.1f;
    }
    private void sfxSubmit2(int i)
    {
        playSfx(buttonStyle.sfxSubmit);
        tMute = 0.1f;
    }
    private void sfxSubmit3(bool b)
    { playSfx(buttonStyle.sfxSubmit); }
    private void sfxCancel()
    { playSfx(buttonStyle.sfxCancel); }
}
