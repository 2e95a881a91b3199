using System.Linq;
using UnityEngine;
using Xunit;
using static TestWorld;

public class HeroTests
{
    const KeyCode right = KeyCode.RightArrow, left = KeyCode.LeftArrow, jump = KeyCode.Space, fire = KeyCode.Z;
    static Vector3 pos { get { return hero.transform.position; } }

    /// <summary>From the start, over the wall block into the secret area: the chest on the left, its slime between.</summary>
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
        hold(2, right);
        hold(5, left); // back from the ice's right seam: still grounded, sliding
        step(30);
        Assert.Equal("idle", hero.anim.currentState);
        Assert.InRange(pos.x, 23.5f, 24.2f);
        hold(30, right);
        Input.SetKey(right, true); // into the water: half speed
        step(39);
        Assert.Equal(8, hero.cols.rigb.drag);
        Assert.Equal(2.5f, hero.cols.rigb.velocity.x, 2);
        hold(1, right);
        step(60);
        press(jump); // off the pool's floor, then again from the water itself
        step(15);
        Assert.False(hero.cols.jump.inCollision);
        played.Clear();
        press(jump);
        Assert.Equal(new[] { "jumpWater" }, played);
        Assert.True(hero.cols.rigb.velocity.y > 2);
        step(60);
        InstancePlatform platform = live<InstancePlatform>().Single();
        hold(60, right);
        press(jump);
        hold(8, right);
        Assert.False(platform.keys.enabled);
        step(100);
        Assert.Same(platform.transform, hero.transform.parent);
        Assert.InRange(platform.transform.position.x, 28.7f, 29.75f);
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
        press(fire);
        step(6);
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
        Assert.True(heart.gameObject.activeSelf); // not taken at full health

        hold(60, left);
        enterSecret();
        hold(20, left); // into the slime, pinned against the chest
        Assert.Equal(2, hero.status.hp);
        Assert.Same(hud.no, hud.hearts[2].sprite);
        hold(20, right);
        hold(30, right, jump);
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
        UnityEngine.Random.InitState(12);
        InstanceBox chest = live<InstanceBox>().Single(b => b.type == TypeBox.treasure);
        enterSecret();
        press(fire); // the slime in the way
        step(20);
        Assert.True(chest);
        CoinBounce[] slimeCoins = live<CoinBounce>();
        press(fire);
        step(20);
        Assert.False(chest);
        Assert.Equal(new[] { TCollectItem.coin, TCollectItem.coin, TCollectItem.coin, TCollectItem.cap },
            live<CoinBounce>().Except(slimeCoins).Select(c => c.type));
        step(130); // some fly above the map: its walls keep them in
        Assert.All(live<CoinBounce>(), c => Assert.InRange(c.transform.position.y, -4.1f, 0));

        start("map01");
        UnityEngine.Random.InitState(1);
        hold(80, right);
        hold(30, right, jump); // over the spikes, facing the box and the bomb box
        step(30);
        InstanceBox[] boxes = live<InstanceBox>().Where(b => b.type != TypeBox.treasure).ToArray();
        Assert.Equal(2, boxes.Length);
        press(fire);
        step(20);
        press(fire);
        step(20);
        Assert.All(boxes, b => Assert.False(b));
        Assert.Equal(6, live<CoinBounce>().Count(c => c.type == TCollectItem.coin));
    }
}
