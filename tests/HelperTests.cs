/*
 * Drives Stage_01 to check the drill gauge, the drill catching an enemy, and the three helpers
 * that touched safe enemies produce: a shield that follows and turns with the ship, a sword cannon
 * that blocks other helpers for five seconds, and EMP rings that stun enemies. Each test loads the
 * scene fresh, so objects found by name are that run's clones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The drill, its capture, and the three helpers.
/// </summary>
public class HelperTests
{
    [Fact]
    public void DrillFiresOnlyWhenChargedAndTurnsTheEnemyIntoTheShieldHelper()
    {
        Play.Load("Stage_01");
        Play.Keys(30, KeyCode.LeftArrow);
        PlayerControl player = Play.Find<PlayerControl>("Player");
        // One short of a full charge: with 29, the Space press must fire nothing and leave the
        // count as it is.
        player.DrillCount = 29;
        Play.Keys(1, KeyCode.Space);
        Assert.Equal(0, Play.Count("AnchorDrill(Clone)"));
        Assert.Equal(29, player.DrillCount);

        // Values over the range are clamped after one frame, so 150 becomes 100, and the gauge
        // slider shows the same count.
        player.DrillCount = 150;
        Play.Keys(1);
        Assert.Equal(100, player.DrillCount);
        Assert.Equal(100, Play.Find<Slider>("DrillGauge").value);
        Play.Keys(1, KeyCode.Space);
        Assert.Equal(1, Play.Count("AnchorDrill(Clone)"));
        Assert.Equal(0, player.DrillCount);

        // Once the shuriken is gone, the drill must be gone too and exactly one SafeEnemy1 must
        // remain. The shield appears later, and by the end SafeEnemy1 is gone.
        Play.Until(() => GameObject.Find("Shuriken") == null);
        Assert.Equal(0, Play.Count("AnchorDrill(Clone)"));
        Assert.Equal(1, Play.Count("SafeEnemy1(Clone)"));
        Play.Until(() => GameObject.Find("ShuriShield(Clone)") != null);
        Transform shield = GameObject.Find("ShuriShield(Clone)").transform;
        Quaternion turned = shield.rotation;
        // Ten frames moving right must change the shield's rotation, while its x stays equal to
        // the ship's.
        Play.Keys(10, KeyCode.RightArrow);
        Assert.NotEqual(turned.z, shield.rotation.z);
        Assert.Equal(player.transform.position.x, shield.position.x);
        Assert.Equal(0, Play.Count("SafeEnemy1(Clone)"));
    }

    [Fact]
    public void SwordCannonFiresTwoSwordsAtMostOnceASecondAndBlocksHelpersForFiveSeconds()
    {
        Play.Load("Stage_01");
        Play.Keys(1);
        // Puts the sword's safe enemy just above the ship so the ship picks it up and the cannon
        // appears.
        Play.AboveShip(Play.Find<SwordEnemyControl>("Sword").SafeEnemy, 1);
        Play.Until(() => GameObject.Find("SwordCannon(Clone)") != null);
        Play.AboveShip(Play.Find<EnemyControl>("Shuriken").SafeEnemy, 1);
        Play.Seconds(1);
        Play.Keys(1, KeyCode.X);
        Assert.Equal(2, Play.Count("Sword(Clone)"));
        Play.Keys(1);
        // A second press one frame later must add nothing, since the cannon fires two swords at
        // most once a second. After another second the count reaches four.
        Play.Keys(1, KeyCode.X);
        Assert.Equal(2, Play.Count("Sword(Clone)"));
        Play.Seconds(1);
        Play.Keys(1, KeyCode.X);
        Assert.Equal(4, Play.Count("Sword(Clone)"));

        // About 4.6 s after the cannon appeared, the shield helper placed earlier has produced no
        // shield. A fresh one given once the five-second block is over does produce one.
        Play.Seconds(2.5);
        Assert.Equal(0, Play.Count("ShuriShield(Clone)"));
        Play.AboveShip(Play.Find<EnemyControl>("Shuriken").SafeEnemy, 1);
        Play.Seconds(2);
        Assert.Equal(1, Play.Count("ShuriShield(Clone)"));
    }

    [Fact]
    public void EmpHelperSendsFiveRingsOneASecondThatStunEnemiesAndLetsTheNextHelperCome()
    {
        Play.Load("Stage_01");
        Play.Keys(1);
        GameObject swordHelper = Play.Find<SwordEnemyControl>("Sword").SafeEnemy;
        Play.ToCorner();
        // The ship is parked in the corner before the EMP helper is placed, away from the stage's
        // enemies.
        Play.AboveShip(Play.Find<OctoEnemyControl>("Octo").SafeEnemy, 1);
        HashSet<GameObject> rings = new HashSet<GameObject>();
        Rigidbody2D enemy = Play.Find<Rigidbody2D>("Shuriken");
        Play.Until(() => GameObject.Find("EMPRing(Clone)") != null);
        rings.Add(GameObject.Find("EMPRing(Clone)"));
        // The first frame with zero velocity marks the stun. It must still be zero 25 frames later
        // and back to -1 within 6 more, so the stun ends 25 to 31 frames after it starts.
        Play.Until(() => enemy.velocity.y == 0);
        Play.Keys(25);
        Assert.Equal(0, enemy.velocity.y);
        Play.Keys(6);
        Assert.Equal(-1, enemy.velocity.y);
        // Ten seconds of frames, collecting every ring object seen. The set counts a ring present
        // on many frames only once, so five means five separate rings.
        for (int frame = 0; frame < 600; frame++)
        {
            Play.Keys(1);
            foreach (GameObject obj in Engine.Objects)
            {
                if (obj.name == "EMPRing(Clone)")
                {
                    rings.Add(obj);
                }
            }
        }
        Assert.Equal(5, rings.Count);

        // After the EMP helper's rings, the sword helper must yield exactly one cannon.
        Play.AboveShip(swordHelper, 1);
        Play.Until(() => GameObject.Find("SwordCannon(Clone)") != null);
        Assert.Equal(1, Play.Count("SwordCannon(Clone)"));
    }
}
