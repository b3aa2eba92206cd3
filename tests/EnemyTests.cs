using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The stage's enemies come in, fire, take hits and bombs, and fall.
/// </summary>
public class EnemyTests
{
    private static float Score()
    {
        return Play.Find<ScoreControl>("Score").score;
    }

    /// <summary>
    /// Returns the positions of every live object with exactly this name, in no set order.
    /// </summary>
    private static Vector3[] Shots(string name)
    {
        return Engine.Objects.Where(obj => obj.name == name).Select(obj => obj.transform.position).ToArray();
    }

    [Fact]
    public void EnemiesComeInHiddenThenTurnOnAndFire()
    {
        Play.Load("Stage_01");
        Play.Seconds(0.5);
        GameObject shuriken = GameObject.Find("Shuriken");
        Assert.False(shuriken.GetComponent<SpriteRenderer>().enabled);
        Assert.False(shuriken.GetComponent<Collider2D>().enabled);
        // While coming in it is hidden and cannot be hit. y is 7 - 3 × 0.5 = 5.5, so it descends
        // at 3 a second from 7.
        Assert.Equal(7 - 3 * 0.5f, shuriken.transform.position.y, 1);

        // By one second it is visible and can be hit, a warning sits at (5, 4), and it has not
        // fired yet.
        Play.Seconds(0.5);
        Assert.Equal(4, Shots("Warning(Clone)").Single(warning => warning.x == 5).y, 1);
        Assert.True(shuriken.GetComponent<SpriteRenderer>().enabled);
        Assert.True(shuriken.GetComponent<Collider2D>().enabled);
        Assert.Empty(Shots("EnemyBullet(Clone)"));

        // The first enemy shot exists by 2.2 s, at x = -3 and below the Shuriken.
        Play.Seconds(1.2);
        Vector3 shot = Shots("EnemyBullet(Clone)").Single();
        Assert.Equal(-3, shot.x);
        Assert.True(shot.y < shuriken.transform.position.y);
        Assert.True(GameObject.Find("Sword").transform.position.y < 3);

        // The EMP cloud appears straight below the Octo, 1.5 lower.
        Play.Until(() => Play.Count("EMPCloud(Clone)") > 0);
        Vector3 octo = GameObject.Find("Octo").transform.position;
        Vector3 cloud = Shots("EMPCloud(Clone)").Single();
        Assert.Equal(octo.x, cloud.x);
        Assert.Equal(octo.y - 1.5f, cloud.y, 3);
        Play.Seconds(0.6);
        // 0.6 s after the cloud, three shots are in the upper middle of the screen.
        Assert.Equal(3, Shots("EnemyBullet(Clone)").Count(bullet => bullet.y > 0 && System.Math.Abs(bullet.x) < 1));
    }

    [Fact]
    public void ShotsScoreChargeAndFlashThenTheKillDropsTheItem()
    {
        Play.Load("Stage_01");
        Play.Keys(30, KeyCode.RightArrow);
        Play.Seconds(0.9);
        for (int i = 0; i < 3; i++)
        {
            Play.Keys(2, KeyCode.X);
        }
        PlayerControl player = Play.Find<PlayerControl>("Player");
        EnemyControl enemy = Play.Find<EnemyControl>("ShurikenItem");
        // The first hit gives 100 points and drill charge 1, and it flashes the enemy red.
        Play.Until(() => enemy.hp < 3);
        Assert.Equal(100, Score());
        Assert.Equal(1, player.DrillCount);
        Assert.Equal(new Color(1, 0, 0), enemy.GetComponent<SpriteRenderer>().color);
        // After the second hit, hp is 1 and the charge is 7. The third hit kills it, bringing the
        // total to 800 with one explosion and one dropped power-up.
        Play.Keys(2);
        Assert.Equal(1, enemy.hp);
        Assert.Equal(7, player.DrillCount);
        Play.Keys(2);
        Assert.Null(GameObject.Find("ShurikenItem"));
        Assert.Equal(800, Score());
        Assert.Equal(1, Play.Count("Explosion(Clone)"));
        Assert.Equal(1, Play.Count("PowerUp(Clone)"));
    }

    [Fact]
    public void BombHitsAtMostEveryFifthOfASecondAndClearsShotsAndClouds()
    {
        Play.Load("Stage_01");
        Play.Seconds(1.9);
        Play.Keys(1, KeyCode.C);
        EnemyControl enemy = Play.Find<EnemyControl>("ShurikenSP");
        // A bomb hit gives 100 points and takes 1 hp. The hp is unchanged 11 frames later and has
        // dropped by 13: one hit per 12 frames, a fifth of a second at 60 a second.
        Play.Until(() => enemy.hp < 5);
        Assert.Equal(100, Score());
        Play.Keys(11);
        Assert.Equal(4, enemy.hp);
        Play.Keys(2);
        Assert.Equal(3, enemy.hp);

        OctoEnemyControl octo = Play.Find<OctoEnemyControl>("Octo");
        // A shot and an EMP cloud placed inside the bomb's area are both gone within two frames.
        GameObject shot = Object.Instantiate(enemy.enemyBulletPrefab, new Vector3(0, 1, 0), enemy.transform.rotation);
        GameObject cloud = Object.Instantiate(octo.enemyBulletPrefab, new Vector3(1, 1, 0), enemy.transform.rotation);
        Play.Keys(2);
        Assert.DoesNotContain(shot, Engine.Objects);
        Assert.DoesNotContain(cloud, Engine.Objects);
    }
}
