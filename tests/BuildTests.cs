using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BuildTests
{
    static QuickRanking NewRanking()
    {
        Engine.Reset();
        NCMB.NCMBObject.cloud.Clear();
        Engine.AddScene("s", () => new GameObject("QuickRanking").AddComponent<QuickRanking>());
        Engine.LoadScene("s");
        return QuickRanking.Instance;
    }

    [Fact]
    public void SavedScoresComeBackBestFirstCutAtTen()
    {
        var qr = NewRanking();
        for (int i = 1; i <= 12; i++) qr.SaveRanking("p" + i, i * 7 % 13, null);
        string text = null;
        int count = 0;
        qr.FetchRanking(() => text = qr.GetRankingByText());
        qr.FetchPlayerCount(() => count = qr.PlayerCount);
        var lines = text.TrimEnd('\n').Split('\n');
        Assert.Equal(10, lines.Length);
        Assert.Equal("1. p11 012", lines[0]);
        Assert.Equal("10. p6 003", lines[9]);
        Assert.Equal(12, count);
    }

    [Fact]
    public void FadeTakesAlphaDownOnFadeInAndUpOnFadeOut()
    {
        Engine.Reset();
        SpriteRenderer sr = null;
        Engine.AddScene("s", () =>
        {
            var o = new GameObject("Fade");
            sr = o.AddComponent<SpriteRenderer>();
            sr.color = new Color(0, 0, 0, 1);
            o.AddComponent<FadeChange>();
        });
        Engine.LoadScene("s");
        FadeChange.isFadeIn = true;
        for (int i = 0; i < 39; i++) Engine.Frame();
        Assert.True(FadeChange.isFadeIn);
        Engine.Frame();
        Assert.Equal(0f, sr.color.a);
        Assert.False(FadeChange.isFadeIn);
        FadeChange.isFadeOut = true;
        for (int i = 0; i < 40; i++) Engine.Frame();
        Assert.Equal(1f, sr.color.a);
        Assert.False(FadeChange.isFadeOut);
    }
}
