/*
 * Tests the logo, title, manual, ranking, submit, sound test and sample scoreboard scenes by
 * starting from Play.Start and then tapping named objects or screen points, clicking buttons and
 * typing text. Each test checks the printed sound and scene lines, UI texts and `show` lines.
 * Ranking entries go through QuickRanking.Instance, whose store Play.Start clears, so each test
 * sees only the entries it saves. Game_FinishJudge.score is set before Start in the submit test,
 * and the displayed score shows it still holds that value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    [Fact]
    public void LogoFetchesTheRankingAtOnceAndLoadsTheTitleAfter240Frames()
    {
        // With no commands, Start stays in the first scene, which prints "scene rogo".
        Play.Start();
        QuickRanking.Instance.SaveRanking("ann", 3, null);
        Play.Run("frames 1");
        // A save made after Start shows up after one frame, so the logo fetches the ranking right
        // away. Each entry reads as rank, name and a three-digit score.
        Assert.Equal("1. ann 003", QuickRanking.Instance.GetRankingByText());
        Assert.Equal("", Play.Run("frames 238"));
        // Nothing is printed for 1+238 frames, and the title loads on frame 240.
        Assert.Equal("scene title\n", Play.Run("frames 1"));
    }

    [Theory]
    [InlineData("Start", "game")]
    [InlineData("Ranking", "ranking")]
    [InlineData("Manual", "manual")]
    [InlineData("STest", "stest")]
    public void TitleButtonPlaysSe1BlinksAndLoadsItsScene105FramesLater(string button, string scene)
    {
        Assert.Contains("bgmSource: play bgm0 volume 0.5 loop True", Play.Start("scene title", "frames 1"));
        Assert.Equal("(C) BRINOBEX 2018-" + DateTime.Now.Year, TextOf("Copyright"));
        var sound = GameObject.Find("SoundManager");
        // A tap on an empty point plays nothing.
        Assert.Equal("", Play.Run("tap 0 1.6"));
        Assert.Equal("seSource: one-shot se1 volume 0.75\n", Play.Run("tap " + button));
        Play.Run("frames 1");
        // One frame after the tap the button's red channel is 0.5, which is its blink.
        Assert.Equal(0.5f, GameObject.Find(button).GetComponent<SpriteRenderer>().color.r);
        Assert.DoesNotContain("scene", Play.Run("frames 103"));
        // The scene loads 1+103+1 = 105 frames after the tap.
        Assert.EndsWith("scene " + scene + "\n", Play.Run("frames 1"));
        // The same SoundManager object survives the scene load.
        Assert.Same(sound, GameObject.Find("SoundManager"));
    }

    [Fact]
    public void TappingTheTitleCharacterOpensThePrivacyPage()
    {
        // Tapping the character prints an open line for the privacy page.
        Assert.EndsWith("open https://sites.google.com/view/brinobex/unity/privacy\n", Play.Start("scene title", "frames 1", "tap Chara"));
    }

    [Fact]
    public void CharParentShowsTheFontSpriteOfEachCharactersIndexAndClrTextRemovesThem()
    {
        Play.Start("scene stest", "frames 1");
        Assert.Equal("CharParent_BGMNC (-0.96, 0.4) font_34 font_39 font_45", Play.Shown("CharParent_BGMNC"));
        var cp = GameObject.Find("CharParent_BGMNC").GetComponent<CharParent>();
        // The sprites are destroyed at the end of the frame, so one frame must pass before the
        // child count is 0.
        cp.ClrText();
        Play.Run("frames 1");
        Assert.Equal(0, cp.transform.childCount);
    }

    [Fact]
    public void SubmitSavesNameAndScoreOnceAndOkReturnsToTheTitle()
    {
        Game_FinishJudge.score = 12;
        // The name is typed and sent twice, but only the first send is saved.
        Play.Start("scene submit", "frames 1", "type NameSpace bob", "click Send NSend", "type NameSpace eve", "click Send NSend");
        Assert.StartsWith("CharParent_SScoreNC (-0.48, 1.2) font_51 font_35 font_47 font_50 font_37 font_0 font_51 font_53", Play.Shown("CharParent_SScoreNC"));
        Assert.Equal("あなたのスコア : 012", TextOf("YourScore"));
        QuickRanking.Instance.FetchRanking(null);
        // FetchRanking is called directly here so the saved entry can be read without running
        // frames.
        Assert.Equal("1. bob 012", QuickRanking.Instance.GetRankingByText());
        // A tap at a point away from OK plays nothing.
        Assert.Equal("", Play.Run("tap 1 1"));
        Assert.Equal("seSource: one-shot se2 volume 0.75\n", Play.Run("tap OK"));
        // 105 frames after OK, the music stops and then the title loads.
        Assert.Equal("bgmSource: stop\nscene title\n", Play.Run("frames 105"));
    }

    [Fact]
    public void RankingShowsTheSavedEntriesBestFirst45FramesAfterTheFetchAndATapReturns()
    {
        Play.Start();
        QuickRanking.Instance.SaveRanking("ann", 3, null);
        QuickRanking.Instance.SaveRanking("bob", 9, null);
        Play.Run("scene ranking", "frames 45");
        Assert.StartsWith("CharParent_SimpleMNC (-0.48, 1.2) font_51 font_35 font_47 font_50 font_37 font_0 font_50", Play.Shown("CharParent_SimpleMNC"));
        // The ranking text is still empty on frame 45 and is filled on frame 46.
        Assert.Equal("", TextOf("Game_Ranking"));
        Play.Run("frames 1");
        // Entries come best first: 9 comes before 3.
        Assert.Equal("1. bob 009\n2. ann 003", TextOf("Game_Ranking"));
        Play.Run("frames 1");
        Assert.Equal("seSource: one-shot se2 volume 0.75\n", Play.Run("tap 0 0"));
        Assert.Equal("scene title\n", Play.Run("frames 46"));
        // The next frame prints nothing, so the title loads only once.
        Assert.Equal("", Play.Run("frames 1"));
    }

    [Fact]
    public void ManualShowsItsTitleAndATapReturnsToTheTitle()
    {
        Play.Start("scene manual", "frames 1");
        Assert.Equal("CharParent_SimpleMNC (-0.48, 1.2) font_51 font_41 font_45 font_48 font_44 font_37 font_0 font_45 font_33 font_46 font_53 font_33 font_44", Play.Shown("CharParent_SimpleMNC"));
        // A tap anywhere starts the return, and no scene loads within 45 frames.
        Assert.DoesNotContain("scene", Play.Run("tap 0 0", "frames 45"));
        Assert.Equal("scene title\n", Play.Run("frames 1"));
    }

    [Fact]
    public void SoundTestStepsBothTracksBothWaysAndPlaysThem()
    {
        // Entering the sound test stops the music.
        Assert.Contains("bgmSource: stop", Play.Start("scene stest", "frames 1"));
        Play.Run("tap BPrev");
        Assert.EndsWith("font_16 font_19", Play.Shown("CharParent_BGMTrack"));
        // After stepping back, the track plays bgm2 once, without looping.
        Assert.Equal("bgmSource: play bgm2 volume 0.5 loop False\n", Play.Run("tap BPlay"));
        Play.Run("tap BNext");
        Assert.EndsWith("font_16 font_16", Play.Shown("CharParent_BGMTrack"));
        // Stepping forward again selects a track whose play only stops the music.
        Assert.Equal("bgmSource: stop\n", Play.Run("tap BPlay"));
        Play.Run("tap SPrev");
        Assert.EndsWith("font_16 font_21", Play.Shown("CharParent_SETrack"));
        // After stepping back, the sound-effect track plays se5.
        Assert.Equal("seSource: one-shot se5 volume 0.75\n", Play.Run("tap SPlay"));
        Play.Run("tap SNext");
        Assert.EndsWith("font_16 font_16", Play.Shown("CharParent_SETrack"));
        Assert.Equal("seSource: one-shot se2 volume 0.75\n", Play.Run("tap OK"));
        Assert.Equal("bgmSource: stop\nscene title\n", Play.Run("frames 105"));
    }

    [Fact]
    public void SampleScoreBoardShowsTheRankingAndPlayerCountAndGoesBack()
    {
        Play.Start();
        QuickRanking.Instance.SaveRanking("ann", 3, null);
        QuickRanking.Instance.FetchRanking(null);
        Play.Run("scene SampleScoreBoard", "frames 1");
        Assert.Equal("1. ann 003", TextOf("ScoreBoard"));
        // The player count equals the number of saved entries, here 1.
        Assert.Equal("Total Player Count: 1", TextOf("PlayerCounter"));
        Assert.Equal("scene SampleGame\n", Play.Run("click Board BackToMainGame", "frames 1"));
    }

    [Fact]
    public void UnknownCommandsAndNamesPrintOneErrorLine()
    {
        // Substring drops the logo scene line that Start prints first. Each bad command prints
        // exactly one line.
        Assert.Equal("error: unknown command jump\nerror: no object Nope\nscene nope is not in the build\n", Play.Start("jump", "tap Nope", "scene nope").Substring("scene rogo\n".Length));
    }
}
