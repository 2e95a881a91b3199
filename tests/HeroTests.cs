using System.Linq;
using UnityEngine;
using Xunit;
using static TestWorld;

public class HeroTests
{
    const KeyCode right = KeyCode.RightArrow, left = KeyCode.LeftArrow, jump = KeyCode.Space, fire = KeyCode.Z;
    static Vector3 pos { get { return hero.transform.position; } }
    static T[] live<T>() where T : Component { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c).ToArray(); }

    /// <summary>From the start, over the wall block into the secret area (the chest on the left, the slime about).</summary>
    static void enterSecret()
    {
        hold(20, left);
        hold(30, left, jump);
        step(30);
    }

    [Fact]
    public void heroRunsRollsJumpsSwimsRidesAndClimbs()
    {
        start("map01");
        hold(3, left);
        Assert.Equal(-1, hero.transform.localScale.x);
        hold(30, right);
        Assert.Equal(1, hero.transform.localScale.x);
        Assert.InRange(pos.x, 8, 9);
        hold(20, right, KeyCode.X);
        Assert.Equal("roll", hero.anim.currentState);
        Assert.False(hero.status.vulnerable);
        hold(12, right);
        Assert.True(hero.status.vulnerable);
        hold(30, right, jump); // over the spikes
        Assert.InRange(pos.y, -3, -2);
        Assert.Contains("jump", played);
        step(30);
        hold(20, right);
        hold(45, right, jump); // over both boxes onto the mushroom, then across the ice
        step(60);
        hold(30, right);
        step(30);
        Input.SetKey(right, true); // into the water
        step(39);
        Assert.Equal(8, hero.cols.rigb.drag);
        Assert.Equal(2.5f, hero.cols.rigb.velocity.x, 2);
        hold(1, right);
        step(60);
        press(jump);
        Assert.Contains("jumpWater", played);
        step(60);
        InstancePlatform platform = live<InstancePlatform>().Single();
        hold(60, right);
        press(jump);
        hold(8, right);
        Assert.False(platform.keys.enabled);
        step(100);
        Assert.Same(platform.transform, hero.transform.parent);
        Assert.InRange(platform.transform.position.x, 28.7f, 29.75f);
        SavePoint.save(SavePoint.statueId, 3, 1); // as a statue saves: the started platform is kept
        Assert.True(SavePoint.contains(platform.unicId));
        hold(20, right); // off the platform, to the ladder
        step(20);
        float y = pos.y;
        hold(40, KeyCode.UpArrow);
        Assert.Equal("climb", hero.anim.currentState);
        Assert.True(pos.y > y + 1);
    }

    [Fact]
    public void arrowsStickInWallsAndHitWhatCanBeHit()
    {
        start("map01");
        hold(3, left); // facing the wall block at x 4.5..5
        played.Clear();
        press(fire);
        Assert.Equal("bow", hero.anim.currentState);
        Bow bow = hero.bow;
        step(5);
        Assert.Equal(new[] { "arrow" }, played);
        Assert.True(bow.objLine.activeSelf);
        Transform arrow = live<Transform>().Single(t => t.name == bow.objArrow.name + "(Clone)");
        Assert.Equal(5, arrow.position.x, 1);
        Assert.NotNull(arrow.parent.GetComponent<BoxCollider2D>());
        step(5);
        Assert.False(bow.objLine.activeSelf);

        enterSecret();
        SlimeStep slime = live<SlimeStep>().Single();
        hold(3, right); // the slime comes back from the chest
        press(fire);
        step(10);
        Assert.False(slime.status.isAlive);
        Assert.Equal(0, slime.status.hp);
    }

    [Fact]
    public void coinsKeyCapAndHeartAreCollectedOnTheHud()
    {
        start("map01");
        UnityEngine.Random.InitState(1);
        HUD hud = find<HUD>(Scenes.hud);
        InstanceItem heart = live<InstanceItem>().Single(i => i.type == TCollectItem.heart);
        hold(45, right); // coins, key, cap (+12), past the heart, a coin
        step(30);
        Assert.Equal("15x", hud.textCoins.text);
        Assert.Same(hud.keyYes, hud.key.sprite);
        Assert.Equal(new[] { hud.capYes, hud.capNo, hud.capNo }, hud.caps.Select(c => c.sprite));
        Assert.Equal(12, hud.objCaps.anchoredPosition.y, 1);
        Assert.True(heart.gameObject.activeSelf);

        hold(60, left);
        enterSecret();
        hold(20, right);
        hold(30, right, jump); // the slime hurts the hero on the way out
        Assert.Equal(2, hero.status.hp);
        Assert.Same(hud.no, hud.hearts[2].sprite);
        hold(60, right);
        Assert.False(heart.gameObject.activeSelf);
        Assert.Equal(3, hero.status.hp);
        Assert.Same(hud.yes, hud.hearts[2].sprite);
        Assert.Equal("16x", hud.textCoins.text);
        Assert.Equal(-50, hud.objCaps.anchoredPosition.y, 1);
    }

    [Fact]
    public void arrowsBreakBoxesIntoCoinsAndTheChestDropsACap()
    {
        start("map01");
        UnityEngine.Random.InitState(1);
        hold(30, right);
        hold(20, right, KeyCode.X);
        hold(12, right);
        hold(30, right, jump);
        step(30); // past the spikes, facing the box and the bomb box
        InstanceBox[] boxes = live<InstanceBox>().Where(b => b.type != TypeBox.treasure).ToArray();
        Assert.Equal(2, boxes.Length);
        Assert.Empty(live<CoinBounce>());
        press(fire);
        step(20);
        press(fire);
        step(20);
        Assert.All(boxes, b => Assert.False(b));
        Assert.Equal(6, live<CoinBounce>().Count(c => c.type == TCollectItem.coin));

        // map01's one chest is in the secret, where its slime bumps it open before an arrow can reach it (no layer matrix).
        start("map01");
        InstanceBox chest = live<InstanceBox>().Single(b => b.type == TypeBox.treasure);
        enterSecret();
        Assert.False(chest);
        Assert.Equal(new[] { TCollectItem.coin, TCollectItem.coin, TCollectItem.coin, TCollectItem.cap }, live<CoinBounce>().Select(c => c.type));
    }
}
