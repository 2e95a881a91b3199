/*
 * Level-select menu that, on enable, focuses the current level's button instead of a fixed one,
 * using the last button when the current level is past the list. Otherwise it repeats the base
 * Menu's selection and cancel handling.
 */
using UnityEngine;

public class MenuLevels : Menu
{
    [Header("Menu Levels")]
    public GameObject[] vLevels;

    void OnEnable()
    {
        onEnable.Invoke();
        firstSelected = setLevelSelect();
        oldSelected = null;

        StartCoroutine(highlightButton());
    }
    void Update()
    {
        if (eventSystem.currentSelectedGameObject != null)
        {
            oldSelected = eventSystem.currentSelectedGameObject;
        }
        else if (oldSelected != null)
        {
            eventSystem.SetSelectedGameObject(oldSelected);
        }

        if (InputModuleActions.cancel.WasPressed && buttonBack != null)
        { buttonBack.click(); }
    }


    private GameObject setLevelSelect()
    {
        if (SaveMaster.currentLevel >= vLevels.Length) { return vLevels[vLevels.Length - 1]; }
        else { return vLevels[SaveMaster.currentLevel]; }
    }
}
