using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The credits stage.
/// </summary>
public class CreditTests
{
    private static CreditPlayerControl Credit()
    {
        Play.Load("Credit");
        // Set after loading and before the first frame; the score check below reads it as 1000.
        PlayerPrefs.SetFloat("Score", 1000);
        Play.Keys(1);
        return Play.Find<CreditPlayerControl>("Player");
    }

    private static float Score()
    {
        return Play.Find<CreditScoreControl>("Score").score;
    }

    [Fact]
    public void CreditsCountWhenShotOrRammedAndSpaceSkipsToClear()
    {
        CreditPlayerControl player = Credit();
        GameObject item = GameObject.Find("Credit3");
        Assert.False(item.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1000, Score());
        Play.Keys(30, KeyCode.RightArrow);
        Play.Seconds(1.3);
        Assert.True(item.GetComponent<SpriteRenderer>().enabled);
        Assert.Contains(Engine.Objects, obj => obj.name == "Warning(Clone)" && obj.transform.position.x == 3);
        for (int i = 0; i < 3; i++)
        {
            Play.Keys(2, KeyCode.X);
        }
        Play.Until(() => GameObject.Find("Credit3") == null);
        // 1000 plus 500 for the credit shot down.
        Assert.Equal(1500, Score());
        Assert.Equal(1, player.creditcount);
        Assert.Equal(1, Play.Count("PowerUp(Clone)"));

        Play.Keys(66, KeyCode.LeftArrow);
        Play.Keys(1);
        Play.Until(() => GameObject.Find("Credit1") == null);
        Assert.Equal(2, player.creditcount);
        // Ramming Credit1 adds to creditcount but leaves the score at 1500.
        Assert.Equal(1500, Score());
        Assert.Equal(1, Play.Count("Explosion(Clone)"));

        Play.Keys(1, KeyCode.Space);
        Play.Keys(1);
        Assert.Null(GameObject.Find("Credit4"));
        Assert.False(player.GetComponent<Collider2D>().enabled);
        float y = player.transform.position.y;
        // Down is held, yet the ship rises 0.8 in 10 frames.
        Play.Keys(10, KeyCode.DownArrow);
        Assert.Equal(y + 0.8f, player.transform.position.y, 3);
        Play.Seconds(1);
        Assert.True(Play.Find<Image>("Fade").color.a > 0);
        Play.Seconds(1.2);
        Assert.Equal("Credit", Engine.Scene);
        Play.Seconds(0.2);
        Assert.Equal("Clear", Engine.Scene);
        Play.Keys(1);
        Assert.Equal("SCORE : 1500", Play.Find<Text>("Score").text);
    }

    [Fact]
    public void TheLastCreditCountsSixAndEndsTheStage()
    {
        CreditPlayerControl player = Credit();
        Play.Keys(18, KeyCode.LeftArrow);
        Play.Keys(1);
        CreditEnemyControl last = Play.Find<CreditEnemyControl>("Credit5");
        Play.Until(() => last.GetComponent<Collider2D>().enabled);
        for (int i = 0; i < 3; i++)
        {
            Play.Keys(2, KeyCode.X);
        }
        Play.Until(() => GameObject.Find("Credit5") == null);
        // Shooting only Credit5 brings creditcount to 6.
        Assert.Equal(6, player.creditcount);
        Assert.True(player.skipcheck);
        Play.Seconds(2.5);
        Assert.Equal("Clear", Engine.Scene);
    }
}
