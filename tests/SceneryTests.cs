/*
 * Runs Stage_01 to check that the background scrolls and wraps, that shots leaving the play area
 * are removed while the ship is not, and that sound and effect clones remove themselves after
 * their own lifetimes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The scrolling background, the area that removes what leaves it, and the effects that
/// remove themselves.
/// </summary>
public class SceneryTests
{
    [Fact]
    public void BackgroundScrollsDownAndLoopsBelowMinusTen()
    {
        Play.Load("Stage_01");
        Transform background = GameObject.Find("Background").transform;
        Play.ToCorner();
        // With ToCorner's 91 frames this makes 300 frames, or 5 s, when the background reads -5.
        // 5.1 s later it has passed -10 and wrapped to just under 10, and the stage is still
        // running with the ship in the corner.
        Play.Seconds(5 - 91 / 60.0);
        Assert.Equal(-5, background.position.y, 3);
        Play.Seconds(5.1);
        Assert.Equal("Stage_01", Engine.Scene);
        Assert.InRange(background.position.y, 9.8f, 10);
    }

    [Fact]
    public void WhatLeavesThePlayAreaIsRemovedButTheShip()
    {
        Play.Load("Stage_01");
        Play.Keys(1, KeyCode.X);
        // The bullet, moving up from -3.5, is still present after 0.8 s and gone by 1.0 s.
        Play.Seconds(0.8);
        Assert.Equal(1, Play.Count("PlayerBullet(Clone)"));
        Play.Seconds(0.2);
        Assert.Equal(0, Play.Count("PlayerBullet(Clone)"));

        // Sixty frames down take the ship below -7, past where bullets are removed, yet it can
        // still be found.
        Play.Keys(60, KeyCode.DownArrow);
        Assert.True(GameObject.Find("Player").transform.position.y < -7);
    }

    [Fact]
    public void SoundsAndEffectsRemoveThemselves()
    {
        Play.Load("Stage_01");
        PlayerControl player = Play.Find<PlayerControl>("Player");
        EnemyBossControl boss = GameObject.Find("Bossroom").transform.Find("Boss").GetComponent<EnemyBossControl>();
        Object.Instantiate(player.Shotsound, Vector3.zero, player.transform.rotation);
        Object.Instantiate(player.explosionPrefab, Vector3.zero, player.transform.rotation);
        Object.Instantiate(boss.Warpeffect, Vector3.zero, player.transform.rotation);
        // The rounded waits add up to 21, 27, 45, 51, 57 and 66 frames. The explosion goes between
        // frames 21 and 27, the warp between 45 and 51 (still cyan at 27), and the shot sound
        // between 57 and 66.
        Play.Seconds(0.35);
        Assert.Equal(1, Play.Count("Explosion(Clone)"));
        Play.Seconds(0.1);
        Assert.Equal(0, Play.Count("Explosion(Clone)"));
        Assert.Equal(new Color(0, 1, 1), GameObject.Find("Warp(Clone)").GetComponent<SpriteRenderer>().color);
        Play.Seconds(0.3);
        Assert.Equal(1, Play.Count("Warp(Clone)"));
        Play.Seconds(0.1);
        Assert.Equal(0, Play.Count("Warp(Clone)"));
        Play.Seconds(0.1);
        Assert.Equal(1, Play.Count("ShotSound(Clone)"));
        Play.Seconds(0.15);
        Assert.Equal(0, Play.Count("ShotSound(Clone)"));
    }
}
