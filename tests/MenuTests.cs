/*
 * Checks the menu by clicking its buttons with Play.Click, which runs one frame per click, and by
 * reading the drawn lines and the sound log.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartLoadsTheGameCreditsShowTheLogoUntilBackAndQuitQuits()
    {
        Play.Begin("Menu");
        Play.Click("CREDITS");
        Assert.True(Play.Shows("Texture [473,200,333,333] logo"));
        Assert.False(Play.Shows("START!"));
        Play.Click("BACK");
        Assert.True(Play.Shows("START!"));
        Assert.False(Play.Shows("logo"));
        Play.Click("QUIT");
        Assert.True(Engine.QuitRequested);
        Play.Click("START!");
        Assert.Equal("Game", Play.Scene);
        // Four clicks were made (CREDITS, BACK, QUIT, START!), and each played "click".
        Assert.Equal(4, Play.Played("click"));
    }

    [Fact]
    public void RankingShowsTheSavedScoresBestFirstAtMostFiveLines()
    {
        Play.Begin("Menu");
        Play.Click("RANKING");
        // With no scores saved, the box holds only the title and two newlines.
        Assert.Contains("Box [407,200,467,387] Ranking\\n\\n", Engine.Drawn);
        Play.Click("BACK");
        // the list is read again at each press, so a score saved since the menu loaded shows up
        PlayerPrefs.SetString("scores", "5;70;300;20;1000;60");
        Play.Click("RANKING");
        // The six saved scores sorted best first give 1000, 300, 70, 60, 20 and 5; only the first
        // five are listed.
        Assert.Contains("Box [407,200,467,387] Ranking\\n\\n1:\t1000\\n2:\t300\\n3:\t70\\n4:\t60\\n5:\t20", Engine.Drawn);
    }
}
