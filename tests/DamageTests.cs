using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Taking hits, dying into GameOver, and picking up power-ups.
/// </summary>
public class DamageTests
{
    /// <summary>
    /// Loads the stage and runs one empty frame before the ship is looked up, so every caller
    /// starts with the scene already running.
    /// </summary>
    private static PlayerControl Ship()
    {
        Play.Load("Stage_01");
        Play.Keys(1);
        return Play.Find<PlayerControl>("Player");
    }

    private static GameObject EnemyShot()
    {
        return Play.Find<EnemyControl>("Shuriken").enemyBulletPrefab;
    }

    [Fact]
    public void HitsCostHpAndACannonLevelWithASecondOfFlashingInvulnerability()
    {
        PlayerControl player = Ship();
        player.CannonNum = 2;
        // The shot starts 0.6 above the ship. Waiting on HP rather than a fixed time keeps the
        // test independent of how fast the shot falls.
        GameObject shot = Play.AboveShip(EnemyShot(), 0.6f);
        Play.Until(() => player.PlayerHP < 3);
        Assert.Equal(1, player.CannonNum);
        Assert.False(player.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, Play.Count("Explosion(Clone)"));
        Assert.Equal(1, Play.Count("HitSound(Clone)"));
        // One more frame lets the shot and the third heart go after the hit.
        Play.Keys(1);
        Assert.DoesNotContain(shot, Engine.Objects);
        Assert.False(Play.Find<SpriteRenderer>("Heart3").enabled);
        Assert.True(Play.Find<SpriteRenderer>("Heart2").enabled);

        // A second shot half a second later must not cost HP. The sprite is back on at this moment
        // because it flashes rather than staying hidden.
        Play.AboveShip(EnemyShot(), 0.6f);
        Play.Seconds(0.5);
        Assert.Equal(2, player.PlayerHP);
        Assert.True(player.GetComponent<SpriteRenderer>().enabled);

        // At one second the invulnerability is over. A body hit from the boss's ShuriEnemy costs
        // HP, the cannon stays at 1 instead of dropping below it, and the enemy is removed on
        // contact.
        Play.Seconds(0.5);
        EnemyBossControl boss = GameObject.Find("Bossroom").transform.Find("Boss").GetComponent<EnemyBossControl>();
        GameObject enemy = Play.AboveShip(boss.ShuriEnemy, 0.7f);
        Play.Seconds(0.1);
        Assert.Equal(1, player.PlayerHP);
        Assert.Equal(1, player.CannonNum);
        Assert.DoesNotContain(enemy, Engine.Objects);
    }

    [Fact]
    public void EmpCloudHoldsTheShipWhileItTouches()
    {
        PlayerControl player = Ship();
        // Touching the EMP cloud stops sideways movement but costs no HP. A second later the ship
        // can move again.
        Play.AboveShip(Play.Find<OctoEnemyControl>("Octo").enemyBulletPrefab, 1.2f);
        Play.Seconds(0.2);
        Play.Keys(30, KeyCode.LeftArrow);
        Assert.Equal(0, player.transform.position.x);
        Play.Seconds(1);
        Play.Keys(30, KeyCode.LeftArrow);
        Assert.True(player.transform.position.x < -2);
        Assert.Equal(3, player.PlayerHP);
    }

    [Fact]
    public void DeathHidesTheShipFadesAndLoadsGameOverWithTheScore()
    {
        PlayerControl player = Ship();
        // With one HP left a single shot kills. The score is set so it can be followed to
        // GameOver.
        player.PlayerHP = 1;
        Play.Find<ScoreControl>("Score").score = 700;
        Play.AboveShip(EnemyShot(), 0.6f);
        Play.Until(() => player.isDead);
        Assert.False(player.GetComponent<SpriteRenderer>().enabled);
        Assert.False(player.GetComponent<Collider2D>().enabled);
        Play.Seconds(1.5);
        Assert.True(Play.Find<Image>("Fade").color.a > 0);
        // The score can still rise after death, so the value shown on GameOver is read here rather
        // than assumed to be 700.
        float score = Play.Find<ScoreControl>("Score").score;
        Assert.True(score >= 700);
        // The fade has started by 1.5 s, and GameOver is loaded by 2.6 s after death.
        Play.Seconds(1.1);
        Assert.Equal("GameOver", Engine.Scene);
        // Space does not leave GameOver. X goes to Title, and C on a fresh load restarts the
        // stage.
        Play.Keys(1, KeyCode.Space);
        Assert.Equal("SCORE : " + score, Play.Find<Text>("Score").text);
        Assert.Equal("GameOver", Engine.Scene);
        Play.Keys(1, KeyCode.X);
        Assert.Equal("Title", Engine.Scene);

        Play.Load("GameOver");
        Play.Keys(1, KeyCode.C);
        Assert.Equal("Stage_01", Engine.Scene);
    }

    [Fact]
    public void PowerUpsRaiseTheCannonToThreeThenHpToThree()
    {
        PlayerControl player = Ship();
        // Every pickup adds 300 points, even when nothing else rises: 300 after one, 900 after
        // three.
        GameObject item = Play.Find<EnemyControl>("Shuriken").powerUpPrefab;
        Play.AboveShip(item, 0.8f);
        Play.Seconds(0.5);
        Assert.Equal(2, player.CannonNum);
        Assert.Equal(300, Play.Find<ScoreControl>("Score").score);
        Assert.Same(player.powerUpSound, player.GetComponent<AudioSource>().clip);
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, Play.Count("PowerUp(Clone)"));

        // With the cannon already at 3, a pickup heals instead, and HP stops at 3.
        player.CannonNum = 3;
        player.PlayerHP = 2;
        Play.AboveShip(item, 0.8f);
        Play.Seconds(0.5);
        Assert.Equal(3, player.PlayerHP);
        Play.AboveShip(item, 0.8f);
        Play.Seconds(0.5);
        Assert.Equal(3, player.PlayerHP);
        Assert.Equal(3, player.CannonNum);
        Assert.Equal(900, Play.Find<ScoreControl>("Score").score);
    }
}
