/*
 * Keeps every menu as a child. loadMenu reuses a child with the prefab's name or instantiates one,
 * then activates it, so each menu exists once. Awake collects existing child menus, resets the
 * time scale and opens mainMenu only if there are none, and the pause input opens the pause menu
 * only when no menu is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    private static MenuManager singleton;

    public Menu mainMenu;
    public Menu pause;

    [HideInInspector]
    public List<Menu> menus = new List<Menu>();

    void Awake()
    {
        singleton = this;
        Time.timeScale = 1;

        GetComponentsInChildren<Menu>(menus);
        if(mainMenu != null && menus.Count == 0)
        { loadMenu(mainMenu); }
    }
    void Update()
    {
        if(pause != null && InputModuleActions.pause.WasPressed)
        {
            Menu oldMenu = singleton.menus.Find(o => o.gameObject.activeSelf);

            if(oldMenu == null)
            { loadMenu(pause); }
        }
    }

    public static Menu loadMenu(Menu prefMenu)
    {
        Menu targetMenu = singleton.menus.Find(o => o.name.Equals(prefMenu.name));

        if(targetMenu == null)
        {
            targetMenu = Instantiate(prefMenu, singleton.transform);
            targetMenu.name = prefMenu.name;
            singleton.menus.Add(targetMenu);
        }

        targetMenu.gameObject.SetActive(true);

        return targetMenu;
    }
}
