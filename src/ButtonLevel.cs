/*
 * Sets a level-select button's look each time it is enabled, based on the saved status of level
 * id. Status above 0 shows as done, 2 also shows the star, and a level past the unlocked count is
 * locked and not clickable. A click records id as the current level and loads the scene named
 * after this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonLevel : MonoBehaviour
{
    public int id;
    public Image image;
    public Image star;

    public Sprite _on;
    public Sprite off;
    public Sprite current;
    public Sprite locked;


    private Button but;

    void Awake()
    {
        but = GetComponent<Button>();
        but.onClick.AddListener(loadLevel);
    }
    void OnEnable()
    {
        int s = SaveMaster.saveSlot.normalLevels[id].status;

        image.sprite = s > 0 ? _on : off;
        if (id > SaveMaster.countUnlockedLevel())
        { image.sprite = locked; }

        star.gameObject.SetActive(s == 2);

        but.interactable = id <= SaveMaster.countUnlockedLevel();
        if (id == SaveMaster.currentLevel)
        { but.image.sprite = current; }
    }

    public void loadLevel()
    {
        SaveMaster.currentLevel = id;
        SceneManager.LoadScene(name);
    }
}
