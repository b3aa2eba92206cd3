/*
 * Checks the ship on Stage_01. It moves 2.5 units per 30 frames, with diagonals scaled to unit
 * length. X fires one bullet per cannon, and a bullet disappears on the enemy it hits. The bomb
 * widens, then shrinks, and cannot be used again until its notice turns back to white.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Moving, shooting and the bomb.
/// </summary>
public class ShipTests
{
    private static Vector3 Ship()
    {
        return GameObject.Find("Player").transform.position;
    }

    /// <summary>
    /// Holds the keys for 30 frames and lets go: the ship moves 30 frames, a half second.
    /// </summary>
    private static void Move(params KeyCode[] keys)
    {
        Play.Keys(30, keys);
        Play.Keys(1);
    }

    [Fact]
    public void ArrowsMoveAtSpeedWithDiagonalsNormalized()
    {
        Play.Load("Stage_01");
        // Opposite keys held together are expected to resolve to left and to up. Thirty frames
        // move the ship 2.5 units, and a diagonal moves it 2.5 × 0.7071 on each axis.
        Move(KeyCode.LeftArrow, KeyCode.RightArrow);
        Assert.Equal(-2.5f, Ship().x, 3);
        Assert.Equal(-3.5f, Ship().y, 3);
        Move(KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.RightArrow);
        Assert.Equal(-2.5f + 2.5f * 0.7071f, Ship().x, 3);
        Assert.Equal(-3.5f + 2.5f * 0.7071f, Ship().y, 3);
        Move(KeyCode.DownArrow);
        Assert.Equal(-3.5f + 2.5f * 0.7071f - 2.5f, Ship().y, 3);
    }

    [Fact]
    public void XPlaysTheShotSoundAndFiresOneShotPerCannon()
    {
        Play.Load("Stage_01");
        Play.Keys(20, KeyCode.X);
        Assert.Equal(1, Play.Count("ShotSound(Clone)"));
        Assert.Equal(1, Play.Count("PlayerBullet(Clone)"));
        // The bullet spawns on the first of the 20 frames and flies for 19 frames at 10 units a
        // second, starting from the ship's y of -3.5.
        Assert.Equal(-3.5f + 19 * 10 / 60f, GameObject.Find("PlayerBullet(Clone)").transform.position.y, 3);

        Play.Find<PlayerControl>("Player").CannonNum = 3;
        // Three cannons add three bullets to the one still flying, making four in all.
        Play.Keys(1, KeyCode.X);
        Assert.Equal(4, Play.Count("PlayerBullet(Clone)"));
        Assert.NotNull(GameObject.Find("PlayerBullet(Clone)"));
    }

    [Fact]
    public void ShotVanishesOnTheEnemyItHits()
    {
        Play.Load("Stage_01");
        Move(KeyCode.LeftArrow);
        Play.Seconds(3.5);
        Play.Keys(1, KeyCode.X);
        Play.Seconds(0.6);
        Assert.Equal(0, Play.Count("PlayerBullet(Clone)"));
        Assert.Equal(2, Play.Find<EnemyControl>("Shuriken").hp);
    }

    [Fact]
    public void BombWidensHoldsShrinksAndWaitsForItsCooldown()
    {
        Play.Load("Stage_01");
        Play.Keys(1, KeyCode.C);
        GameObject bomb = GameObject.Find("Bomb(Clone)");
        Assert.Equal(0.04f, bomb.transform.position.x, 3);
        Assert.Equal(1.97f, bomb.transform.position.y, 3);
        Play.Seconds(0.6);
        // At 0.6 s the bomb is at full size. At 3.1 s its width is zero, but the object remains
        // and the notice shows red.
        Assert.True(bomb.transform.localScale.x >= 6);
        Assert.Equal(5, bomb.transform.localScale.y);
        Play.Seconds(2.5);
        Assert.Equal(0, bomb.transform.localScale.x);
        Assert.Equal(1, Play.Count("Bomb(Clone)"));
        Assert.Equal(new Color(1, 0, 0), Play.Find<SpriteRenderer>("BombNotice").color);

        // A press while the notice is red spawns nothing. 1.5 s later the old bomb is gone and the
        // ship cannot bomb; 1.5 s after that the notice is white and C fires again.
        Play.Keys(1, KeyCode.C);
        Play.Seconds(1.5);
        Assert.Equal(0, Play.Count("Bomb(Clone)"));
        Assert.False(Play.Find<PlayerControl>("Player").Canshotbomb);

        Play.Seconds(1.5);
        Assert.Equal(new Color(1, 1, 1), Play.Find<SpriteRenderer>("BombNotice").color);
        Play.Keys(1, KeyCode.C);
        Assert.Equal(1, Play.Count("Bomb(Clone)"));
    }
}
