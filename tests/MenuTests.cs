/*
 * Drives the menu scenes with held keys. X is the only key that advances: from the title through
 * three tutorial pages into Stage_01, and from the clear screen back to the title.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The title, the tutorial pages and the clear screen.
/// </summary>
public class MenuTests
{
    [Fact]
    public void TitleStartsTheTutorialOnXOnly()
    {
        Play.Load("Title");
        Play.Keys(1, KeyCode.C, KeyCode.Space, KeyCode.LeftArrow, KeyCode.UpArrow);
        Assert.Equal("Title", Engine.Scene);
        Play.Keys(1, KeyCode.X);
        Assert.Equal("Tuto1", Engine.Scene);
    }

    [Fact]
    public void TutorialTurnsOnePagePerPressThenStartsTheStage()
    {
        Play.Load("Tuto1");
        // X held for five frames still turns only one page, so a page turns on the press, not on
        // each frame the key is held.
        Play.Keys(5, KeyCode.X);
        Assert.Equal("Tuto2", Engine.Scene);
        Play.Keys(1, KeyCode.C);
        Assert.Equal("Tuto2", Engine.Scene);
        Play.Keys(1, KeyCode.X);
        Assert.Equal("Tuto3", Engine.Scene);
        Play.Keys(1, KeyCode.X);
        Assert.Equal("Stage_01", Engine.Scene);
    }

    [Fact]
    public void ClearShowsTheSavedScoreAndXReturnsToTitle()
    {
        Play.Load("Clear");
        // The preference is written after the scene loads, so after one frame the clear screen is
        // expected to show the stored value rather than only what was stored at load time.
        PlayerPrefs.SetFloat("Score", 1200);
        Play.Keys(1, KeyCode.C);
        Assert.Equal("SCORE : 1200", Play.Find<Text>("Score").text);
        Assert.Equal("Clear", Engine.Scene);
        Play.Keys(1, KeyCode.X);
        Assert.Equal("Title", Engine.Scene);
    }
}
