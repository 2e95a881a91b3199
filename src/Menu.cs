/*
 * Base menu panel behaviour. On enable it selects firstSelected, keeps an object selected so
 * keyboard or pad navigation is not lost, and sends the cancel input to its registered back
 * button. Menus chain through backMenu: loadMenu hides this one and opens the next with this as
 * its back target, and goBackMenu reverses that through MenuManager.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections;

public class Menu : MonoBehaviour
{
    public ButtonStyleTable buttonStyle;
    public GameObject firstSelected;
    public UnityEvent onEnable;
    [HideInInspector] public Menu backMenu;
    [HideInInspector] public ButtonBack buttonBack;

    protected EventSystem eventSystem { get { return EventSystem.current; } }
    protected GameObject oldSelected;
    private float timeScale;

    void OnEnable()
    {
        onEnable.Invoke();
        oldSelected = null;
        StartCoroutine(highlightButton());
    }
    void Update()
    {
        if (eventSystem.currentSelectedGameObject != null)
        {
            oldSelected = eventSystem.currentSelectedGameObject;
        }
        else if(oldSelected != null)
        {
            // If a click elsewhere clears the selection, the last selected object is selected
            // again.
            eventSystem.SetSelectedGameObject(oldSelected);
        }

        if (InputModuleActions.cancel.WasPressed && buttonBack != null)
        { buttonBack.click(); }
    }



    protected IEnumerator highlightButton()
    {
        eventSystem.SetSelectedGameObject(null);
        yield return new WaitForEndOfFrame();
        // Mutes ButtonSfx for 0.1 s so the automatic selection below plays no select sound.
        ButtonSfx.tMute = 0.1f;
        eventSystem.SetSelectedGameObject(firstSelected);
    }



    public void goBackMenu()
    {
        gameObject.SetActive(false);
        MenuManager.loadMenu(backMenu);
    }
    public void pause()
    {
        if (Time.timeScale == 0)
        { return; }

        // Stores the running time scale for unPause; the early return stops a second call from
        // storing 0.
        timeScale = Time.timeScale;
        Time.timeScale = 0;
        GetComponentInParent<AudioSource>().PlayOneShot(buttonStyle.sfxPauseIn, 0.7f);
    }
    public void unPause()
    {
        if (Time.timeScale != 0)
        { return; }

        Time.timeScale = timeScale;
        gameObject.SetActive(false);
        GetComponentInParent<AudioSource>().PlayOneShot(buttonStyle.sfxPauseOut);
        ButtonSfx.tMute = 0.1f;
    }
    public void loadMenu(Menu prefMenu)
    {
        // Remembers the focused button so it is selected again when this menu is re-enabled.
        firstSelected = eventSystem.currentSelectedGameObject;
        gameObject.SetActive(false);
        Menu newMenu = MenuManager.loadMenu(prefMenu);

        newMenu.backMenu = this;
    }
}
