/*
 * On click, runs onLoadMenu, then the parent Menu hides itself and opens prefMenu with itself as
 * that menu's back target.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class ButtonMenu : MonoBehaviour
{
    public Menu prefMenu;
    public UnityEvent onLoadMenu;

    void Start()
    {
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(loadMenu);
    }

    public void loadMenu()
    {
        onLoadMenu.Invoke();

        GetComponentInParent<Menu>().loadMenu(prefMenu);
    }
}
