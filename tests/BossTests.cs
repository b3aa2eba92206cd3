using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The boss appears, fights through its patterns, and is beaten.
/// </summary>
public class BossTests
{
    private static EnemyBossControl boss;
    private static PlayerControl player;

    /// <summary>
    /// Plays the stage from the corner up to just before 90 s.
    /// </summary>
    private static void Stage()
    {
        Play.Load("Stage_01");
        boss = GameObject.Find("Bossroom").transform.Find("Boss").GetComponent<EnemyBossControl>();
        player = Play.Find<PlayerControl>("Player");
        Play.ToCorner();
        // 91 frames at 60 per second is about 1.517 s, so this waits about 88.38 s.
        Play.Seconds(89.9 - 91 / 60.0);
    }

    /// <summary>
    /// Plays on until the boss has started, with a ship that can take its minions.
    /// </summary>
    private static void Fight()
    {
        Stage();
        // Plenty of HP, so minion hits cannot end the run before the checks.
        player.PlayerHP = 100;
        Play.Seconds(4.2);
        Assert.True(boss.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// Plays on until the condition holds; counts by name the objects made meanwhile that are not in
    /// the set, and adds them to it.
    /// </summary>
    private static Dictionary<string, int> Made(System.Func<bool> done, HashSet<GameObject> before, out double seconds)
    {
        Dictionary<string, int> made = new Dictionary<string, int>();
        int frames = 0;
        // At most 1800 frames, 30 s, so a condition that never holds ends the loop instead of
        // hanging.
        for (; frames < 1800 && !done(); frames++)
        {
            Play.Keys(1);
            foreach (GameObject obj in Engine.Objects)
            {
                // Add is false for an object already in the set, so each object counts once.
                // Reusing the set across calls counts only what each phase made.
                if (before.Add(obj))
                {
                    made[obj.name] = made.GetValueOrDefault(obj.name) + 1;
                }
            }
        }
        // Frames at 60 per second; 600 frames is 10 s.
        seconds = frames / 60.0;
        return made;
    }

    /// <summary>
    /// Waits until the boss is above the ship with no sword minion in between.
    /// </summary>
    private static void Aim()
    {
        Play.Until(() => System.Math.Abs(boss.transform.position.x - player.transform.position.x) < 0.2f);
        // Checked after alignment, so the ship's shot meets no sword minion on its way up.
        Play.Until(() => Play.Count("SwordEnemy(Clone)") == 0);
    }

    private static float Score()
    {
        return Play.Find<ScoreControl>("Score").score;
    }

    [Fact]
    public void AtNinetySecondsTheMusicMutesAndTheWarningFlashesThenTheBossComes()
    {
        Stage();
        AudioSource music = Play.Find<AudioSource>("StageBGM");
        Assert.False(music.mute);
        Play.Seconds(0.2);
        Assert.True(music.mute);
        Renderer warning = GameObject.Find("BossWarning(Clone)").GetComponent<Renderer>();
        Play.Seconds(0.9);
        Assert.True(warning.material.color.a > 0.8f);
        Play.Seconds(0.5);
        Assert.True(warning.material.color.a < 0.6f);
        Assert.False(boss.gameObject.activeInHierarchy);
        Assert.Null(GameObject.Find("BossHPSlider"));
        Play.Seconds(2.6);
        Assert.Null(GameObject.Find("BossWarning(Clone)"));
        Assert.True(boss.gameObject.activeInHierarchy);
        Assert.Equal(500, Play.Find<Slider>("BossHPSlider").value);
        Assert.NotNull(GameObject.Find("BossBGM(Clone)"));
        Assert.Same(GameObject.Find("BossBGM(Clone)"), boss.BossBGM);
    }

    [Fact]
    public void PatternsCycleWithTheirMinionsAndShots()
    {
        Fight();
        Assert.Equal(2, boss.GetComponent<Rigidbody2D>().velocity.x);
        HashSet<GameObject> before = new HashSet<GameObject>(Engine.Objects);
        Dictionary<string, int> made = Made(() => boss.Pattern == 2, before, out double seconds);
        Assert.InRange(seconds, 9.8, 10);
        Assert.Equal(18, made["BossBullet(Clone)"]);
        Assert.Equal(2, made["SwordEnemy(Clone)"]);
        Assert.Equal(1, made["SwordEnemySP(Clone)"]);

        made = Made(() => boss.Pattern == 3, before, out seconds);
        // Precision 1: equal after rounding both to one decimal.
        Assert.Equal(15, seconds, 1);
        Assert.Equal(10, made["Warp(Clone)"]);
        Assert.Equal(9, made["WarpSound(Clone)"]);
        Assert.Equal(6, made["ShuriEnemy(Clone)"]);
        Assert.Equal(2, made["ShuriEnemySP(Clone)"]);
        Assert.Equal(7 * 11, made["BossBullet(Clone)"]);
        Vector3 middle = GameObject.Find("Pat2bossPositon2").transform.position;
        Assert.Equal(middle.x, boss.transform.position.x);
        Assert.Equal(middle.y, boss.transform.position.y);

        made = Made(() => boss.Pattern == 1, before, out seconds);
        Assert.Equal(23, seconds, 1);
        Assert.Equal(10, made["Octoenemy(Clone)"]);
        Assert.Equal(22, made["BossBullet(Clone)"]);
    }

    [Fact]
    public void AimedShotFliesTowardTheShip()
    {
        Fight();
        boss.Pattern = 3;
        HashSet<GameObject> before = new HashSet<GameObject>(Engine.Objects);
        Play.Until(() => GameObject.Find("BossBullet(Clone)") != null && !before.Contains(GameObject.Find("BossBullet(Clone)")));
        GameObject shot = GameObject.Find("BossBullet(Clone)");
        Vector3 toShip = (player.transform.position - shot.transform.position).normalized;
        Play.Keys(1);
        Vector2 heading = shot.GetComponent<Rigidbody2D>().velocity.normalized;
        Assert.Equal(toShip.x, heading.x, 2);
        Assert.Equal(toShip.y, heading.y, 2);
    }

    [Fact]
    public void HitsScoreAndChargeAndAtThreeHundredHpTheBossTurnsToPatternFour()
    {
        Fight();
        Aim();
        Play.Keys(1, KeyCode.X);
        float score = Score();
        // The score is read before each frame, so after the hit it holds the value from just
        // before. The loop stops after 120 frames, 2 s.
        for (int frame = 0; frame < 120 && boss.hp == 500; frame++)
        {
            score = Score();
            Play.Keys(1);
        }
        Assert.Equal(499, boss.hp);
        Assert.Equal(score + 200, Score());
        Assert.Equal(1, player.DrillCount);
        Assert.Equal(new Color(1, 0, 0), boss.GetComponent<SpriteRenderer>().color);
        Play.Keys(1);
        Assert.Equal(499, Play.Find<Slider>("BossHPSlider").value);

        // Set just above 300 so that one hit crosses the threshold.
        boss.hp = 301;
        Play.Keys(1, KeyCode.X);
        Play.Until(() => boss.hp < 301);
        Play.Seconds(0.2);
        Assert.Equal(new Color(0, 1, 1), boss.GetComponent<SpriteRenderer>().color);
        HashSet<GameObject> before = new HashSet<GameObject>(Engine.Objects);
        Dictionary<string, int> made = Made(() => Play.Count("Octoenemy(Clone)") > 0, before, out double seconds);
        Assert.InRange(seconds, 5.5, 6);
        Assert.Equal(1, made["SwordEnemy(Clone)"]);
        Assert.Equal(1, made["ShuriEnemy(Clone)"]);
        Assert.Equal(1, made["Octoenemy(Clone)"]);
        Assert.Equal(20, made["BossBullet(Clone)"]);
    }

    [Fact]
    public void BeatenBossGivesItsBonusOnceExplodesAndTheShipFliesIntoCredit()
    {
        Fight();
        Aim();
        boss.hp = 1;
        Play.Keys(1, KeyCode.X);
        float score = Score();
        for (int frame = 0; frame < 120 && boss.hp == 1; frame++)
        {
            score = Score();
            Play.Keys(1);
        }
        Assert.Equal(score + 3200, Score());
        Assert.True(Play.Find<AudioSource>("BossBGM(Clone)").mute);
        Assert.Equal(1, Play.Count("DeadSound(Clone)"));
        // Six frames after the hit the boss is still red; twelve more and it is white again.
        Play.Keys(6);
        Assert.Null(GameObject.Find("BossHPSlider"));
        Assert.Equal(new Color(1, 0, 0), boss.GetComponent<SpriteRenderer>().color);
        Play.Keys(12);
        Assert.Equal(new Color(1, 1, 1), boss.GetComponent<SpriteRenderer>().color);
        Play.Seconds(1.5);
        Assert.InRange(Score() - score, 3200, 3500);

        Play.Until(() => GameObject.Find("DeadBoss(Clone)") != null);
        // By the time DeadBoss(Clone) exists, the boss is gone from the scene.
        Assert.DoesNotContain(boss.gameObject, Engine.Objects);
        Play.Seconds(1);
        Assert.True(Play.Count("Explosion(Clone)") > 0);
        Play.Until(() => player.clear);
        Assert.Equal(1, Play.Count("ClearBGM(Clone)"));
        float y = player.transform.position.y;
        Play.Keys(10);
        // 0.8 over 10 frames is 0.08 a frame, upward with no key held.
        Assert.Equal(y + 0.8f, player.transform.position.y, 3);
        Play.Seconds(1.5);
        Assert.True(Play.Find<Image>("Fade").color.a > 0);
        score = Score();
        Play.Until(() => Engine.Scene == "Credit");
        Play.Keys(1);
        // The score carries into the Credit scene.
        Assert.Equal("SCORE : " + score, Play.Find<Text>("Score").text);
    }
}
