/*
 * xUnit tests that drive the game through Play's Start and Run, with the same command lines the
 * host reads, and check its printed output and scene state.
 */
using UnityEngine;
using Xunit;

public class BuildTests
{
    [Fact]
    public void SavedScoresComeBackBestFirstCutAtTen()
    {
        Play.Start();
        var qr = QuickRanking.Instance;
        // Scores are i × 7 % 13: 7, 1, 8, 2, 9, 3, 10, 4, 11, 5, 12, 6. The best is p11 with 12,
        // and the tenth best is p6 with 3.
        for (int i = 1; i <= 12; i++) { qr.SaveRanking("p" + i, i * 7 % 13, null); }
        string text = null;
        int count = 0;
        // The NCMB stub calls back at once, so text and count are already set on the next line.
        qr.FetchRanking(() => text = qr.GetRankingByText());
        qr.FetchPlayerCount(() => count = qr.PlayerCount);
        var lines = text.Split('\n');
        Assert.Equal(10, lines.Length);
        Assert.Equal("1. p11 012", lines[0]);
        Assert.Equal("10. p6 003", lines[9]);
        Assert.Equal(12, count);
    }

    [Fact]
    public void LogoFadesInThenFadesOutBeforeTheTitleLoads()
    {
        // After 41 frames the fade-in's 40 steps of 1/40 have taken alpha from 1 to 0.
        Play.Start("frames 41");
        var fade = GameObject.Find("Fade").GetComponent<SpriteRenderer>();
        Assert.Equal(0f, fade.color.a);
        Assert.False(FadeChange.isFadeIn);
        Play.Run("frames 198");
        Assert.True(FadeChange.isFadeOut);
        // The title loads only at the end of the frame in which the fade-out reaches black.
        Assert.Equal("scene title\n", Play.Run("frames 1"));
        Assert.Equal(1f, fade.color.a);
        Assert.False(FadeChange.isFadeOut);
    }

    [Fact]
    public void AnExitDuringTheFadeInStillEndsOnBlack()
    {
        // The tap comes while the manual scene is still fading in. The fade-out has to cut that
        // fade-in short and still reach full black before the title loads.
        Play.Start("scene manual", "frames 1", "tap 0 0", "frames 45");
        var fade = GameObject.Find("Fade").GetComponent<SpriteRenderer>();
        Assert.Equal("scene title\n", Play.Run("frames 1"));
        Assert.Equal(1f, fade.color.a);
    }
}
