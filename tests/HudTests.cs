/*
 * Checks on Stage_01 that the score text and the Score preference follow the score field, that the
 * clock shows minutes and seconds, and that grazing a shot scores points and plays a sound without
 * costing the ship any HP.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The score text, the clock and grazing.
/// </summary>
public class HudTests
{
    [Fact]
    public void ScoreIsShownAndSavedAndTheClockShowsMinutesAndSeconds()
    {
        Play.Load("Stage_01");
        Play.ToCorner();
        Play.Find<ScoreControl>("Score").score = 250;
        // ToCorner used 91 frames, so this brings the total to 61.5 s: 91 plus 3599 rounded frames
        // is 3690, which the clock shows as 1 : 1.
        Play.Seconds(61.5 - 91 / 60.0);
        Assert.Equal("SCORE : 250", Play.Find<Text>("Score").text);
        Assert.Equal(250, PlayerPrefs.GetFloat("Score"));
        Assert.Equal("1 : 1", Play.Find<Text>("Time").text);
    }

    [Fact]
    public void GrazingAShotGivesFivePointsAFrameWithItsSound()
    {
        Play.Load("Stage_01");
        Play.Keys(1);
        // The shot sits 1.5 above and 0.8 to the side, so it passes the graze zone while the ship
        // keeps its 3 HP.
        GameObject shot = Play.AboveShip(Play.Find<EnemyControl>("Shuriken").enemyBulletPrefab, 1.5f);
        shot.transform.position = shot.transform.position + new Vector3(0.8f, 0, 0);
        ScoreControl score = Play.Find<ScoreControl>("Score");
        AudioSource sound = Play.Find<AudioSource>("GrazeZone");
        Play.Until(() => score.score > 0);
        Assert.True(sound.enabled);
        Play.Keys(10);
        // The first scoring frame gives 5, then ten more frames give 5 each: 5 + 50 = 55. When the
        // sound stops, the score stops rising.
        Assert.Equal(55, score.score);
        Play.Until(() => !sound.enabled);
        float grazed = score.score;
        Play.Keys(10);
        Assert.Equal(grazed, score.score);
        Assert.Equal(3, Play.Find<PlayerControl>("Player").PlayerHP);
    }
}
