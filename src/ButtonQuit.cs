/*
 * On click, runs the onQuit listeners and then asks the application to quit.
 */
using UnityEngine;
using UnityEngine.Events;

public class ButtonQuit : MonoBehaviour
{
    public UnityEvent onQuit;

    void Start()
    {
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(quit);
    }

    public void quit()
    {
        onQuit.Invoke();
        Application.Quit();
    }
}
