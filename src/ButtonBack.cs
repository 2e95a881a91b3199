/*
 * Wires its button to close the parent menu and reopen the previous one, and registers itself with
 * that Menu so the cancel input can press it through click().
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonBack : MonoBehaviour
{
    void Start()
    {
        Button button = GetComponent<Button>();

        if (button)
        { button.onClick.AddListener(back); }

        GetComponentInParent<Menu>().buttonBack = this;
    }

    public void click()
    {
        Button button = GetComponent<Button>();

        if (button)
        { button.onClick.Invoke(); }
    }
    public void back()
    {
        Menu menu = GetComponentInParent<Menu>();
        
        if (menu)
        { menu.goBackMenu(); }
    }
}
