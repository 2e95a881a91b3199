using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static TestWorld;

public class MenuJobsTests
{
    static GameObject selected { get { return EventSystem.current.currentSelectedGameObject; } }
    static Menu active { get { return find<MenuManager>(Scenes.menuManager).menus.Single(m => m.gameObject.activeSelf); } }

    [Fact]
    public void menusMoveOpenAndGoBackWithSoundsAndMarkers()
    {
        start(Scenes.menu);
        step(10);
        Menu main = active;
        GameObject first = selected;
        Assert.Same(main.firstSelected, first);
        played.Clear();

        press(KeyCode.DownArrow);
        Assert.NotSame(first, selected);
        Assert.Single(played);
        ButtonMarks marks = main.GetComponentInChildren<ButtonMarks>();
        float half = selected.GetComponentInChildren<Text>().preferredWidth / 2 + 32;
        Assert.Equal(selected.GetComponent<RectTransform>().anchoredPosition.x + half, marks.coin2.anchoredPosition.x, 3);

        GameObject options = selected;
        press(KeyCode.Return);
        step(10);
        Assert.IsType<UISettings>(active.GetComponent<UISettings>());
        Assert.Same(main, active.backMenu);
        press(KeyCode.Escape);
        step(10);
        Assert.Same(main, active);
        Assert.Same(options, selected);
        Assert.Equal(new[] { "select", "submit", "cancel" }, played.Select(p => p.Split('.')[0]).Distinct().Take(3));
    }
}
