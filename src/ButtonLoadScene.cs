/*
 * Loads a scene when its button is clicked, invoking onLoadScene first so listeners run before the
 * switch. The string overload lets other events pick the scene by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ButtonLoadScene : MonoBehaviour, ISelectHandler
{
    public string sceneName;
    public UnityEvent onLoadScene;



    void Start()
    {
        GetComponent<Button>().onClick.AddListener(loadScene);
    }


    public void OnSelect(BaseEventData eventData)
    {}


    public void loadScene()
    {
        onLoadScene.Invoke();

        SceneManager.LoadScene(sceneName);
    }
    public void loadScene(string name)
    {
        onLoadScene.Invoke();

        SceneManager.LoadScene(name);
    }
}
