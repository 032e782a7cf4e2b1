/*
 * Tests the game scene by starting it through Play, then driving it with frames, taps and direct
 * setters on the creature and the warps. Each test checks the printed sound lines, the `show`
 * lines of the score, countdown and life displays, and the static score, life and level on
 * Game_FinishJudge. Game() runs past the countdown so that a creature already exists, and Warp()
 * fetches a warp so its position and count can be read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    // The game scene run to its first creature, born on the frame after play begins.
    static Game_HikkiCtrl Game()
    {
        // The countdown takes 80+80+40+40 = 240 frames in the first test, so on frame 241 the
        // scene is in play and the creature exists.
        Play.Start("scene game", "frames 241");
        return GameObject.Find("Hikki(Clone)").GetComponent<Game_HikkiCtrl>();
    }

    static Game_RoomWarp Warp(string name) { return GameObject.Find(name).GetComponent<Game_RoomWarp>(); }

    [Fact]
    public void CountdownThenPlayWithACreatureBornHalfSeenThenWalkingAndTurnedByATap()
    {
        // EndsWith is used because the scene's load line is printed before se0.
        Assert.EndsWith("seSource: one-shot se0 volume 0.75\n", Play.Start("scene game", "frames 80"));
        Assert.Equal("CharParent_CountD (0, 0) font_19", Play.Shown("CharParent_CountD"));
        Play.Run("frames 80");
        Assert.Equal("CharParent_CountD (0, 0) font_17", Play.Shown("CharParent_CountD"));
        // On frame 200 se1 plays and the display moves to (-0.4, 0) with six sprites.
        Assert.Equal("seSource: one-shot se1 volume 0.75\n", Play.Run("frames 40"));
        Assert.Equal("CharParent_CountD (-0.4, 0) font_51 font_52 font_33 font_50 font_52 font_1", Play.Shown("CharParent_CountD"));
        // On frame 240 bgm1 starts looping and the countdown display empties.
        Assert.Equal("bgmSource: play bgm1 volume 0.5 loop True\n", Play.Run("frames 40"));
        Assert.Equal("CharParent_CountD (-0.4, 0)", Play.Shown("CharParent_CountD"));
        Assert.Equal("CharParent_Score (-0.48, 1.84) font_16 font_16 font_16", Play.Shown("CharParent_Score"));
        // Five lives give a width of 80, and the wall test shows 64 after one life is lost, so
        // each life is 16 wide.
        Assert.EndsWith("size (80, 16)", Play.Shown("Life"));
        Play.Run("frames 2");
        var hikki = GameObject.Find("Hikki(Clone)");
        Assert.Equal(-0.08f, hikki.transform.position.y);
        // At birth the creature is half transparent, and it is fully opaque 60 frames later.
        Assert.Equal(0.5f, hikki.GetComponent<SpriteRenderer>().color.a);
        Play.Run("frames 60");
        Assert.Equal(1f, hikki.GetComponent<SpriteRenderer>().color.a);
        var h = hikki.GetComponent<Game_HikkiCtrl>();
        Assert.NotEqual(new Vector3(0, -8, 0), h.GetPos());
        int angle = h.GetAngle();
        Assert.Equal("seSource: one-shot se3 volume 0.75\n", Play.Run("tap Hikki(Clone)"));
        // A tap turns the creature by this table: angle 0 becomes 2, 1 becomes 3, 2 becomes 1 and
        // 3 becomes 0.
        Assert.Equal(new[] { 2, 3, 1, 0 }[angle], h.GetAngle());
        Play.Run("frames 90");
        Assert.Equal(1, GameObject.Find("HikkiParent").transform.childCount);
    }

    [Fact]
    public void ACreatureOnTheRoomScoresAndBothRoomAndPitWarp()
    {
        var h = Game();
        // SetBorn(0) ends the birth phase, so the creature reacts to where it stands on the next
        // frame.
        h.SetBorn(0);
        h.SetPos(Warp("Room").GetPos());
        Assert.Equal("seSource: one-shot se4 volume 0.75\n", Play.Run("frames 2"));
        // Scoring on the Room plays se4 and changes the last score sprite, and it also starts both
        // warps' counts.
        Assert.Equal("CharParent_Score (-0.48, 1.84) font_16 font_16 font_17", Play.Shown("CharParent_Score"));
        Assert.True(Warp("Room").GetWarp() > 0 && Warp("Pit").GetWarp() > 0);
        Assert.Null(GameObject.Find("Hikki(Clone)"));
    }

    [Fact]
    public void ACreatureOnAWallBreaksFor60FramesThenCostsALife()
    {
        var h = Game();
        h.SetBorn(0);
        h.SetPos(new Vector3(-104, -8, 0));
        // At x -104 the creature is on a wall, so it breaks with se5.
        Assert.Equal("seSource: one-shot se5 volume 0.75\n", Play.Run("frames 2"));
        Play.Run("frames 58");
        // 2+58 = 60 frames after the break the life is still 5, and it drops on frame 61.
        Assert.Equal(5, Game_FinishJudge.life);
        Play.Run("frames 1");
        Assert.Equal(4, Game_FinishJudge.life);
        Assert.EndsWith("size (64, 16)", Play.Shown("Life"));
        Assert.Null(GameObject.Find("Hikki(Clone)"));
    }

    [Fact]
    public void OnThePitACreatureBreaksAtCount0AndLengthensTheCountAbove0()
    {
        var h = Game();
        h.SetBorn(0);
        h.SetPos(Warp("Pit").GetPos());
        Assert.Equal("seSource: one-shot se5 volume 0.75\n", Play.Run("frames 2"));

        // Calling Game() again restarts the scene, which gives a fresh creature and a fresh pit.
        h = Game();
        var pit = Warp("Pit");
        pit.StartWarp();
        h.SetBorn(0);
        h.SetPos(pit.GetPos());
        Assert.Equal("", Play.Run("frames 2"));
        // While the pit's count is running, standing on it plays nothing, and the count reads 29
        // two frames later.
        Assert.Equal(29, pit.GetWarp());
        Assert.Equal(0, h.GetDie());
    }

    [Fact]
    public void TheLevelRisesAsTheScoreReaches5_15_30_50()
    {
        Game();
        int[] scores = { 4, 5, 14, 15, 29, 30, 49, 50 };
        int[] levels = { 0, 1, 1, 2, 2, 3, 3, 4 };
        for (int i = 0; i < scores.Length; i++)
        {
            Game_FinishJudge.score = scores[i];
            // One frame lets the judge recompute the level from the score just set. For example,
            // 14 gives 1 and 15 gives 2.
            Play.Run("frames 1");
            Assert.Equal(levels[i], Game_FinishJudge.level);
        }
    }

    [Fact]
    public void AtNoLivesGameOverShowsAndSubmitLoadsWithTheScore360FramesLater()
    {
        Game();
        Game_FinishJudge.score = 7;
        Game_FinishJudge.life = 0;
        // Zero lives end the game in that same frame: bgm2 plays once and the countdown display
        // shows the game-over sprites.
        Assert.Contains("bgmSource: play bgm2 volume 0.5 loop False\n", Play.Run("frames 1"));
        Assert.Equal("CharParent_CountD (-0.64, 0.24) font_39 font_33 font_45 font_37 font_0 font_47 font_54 font_37 font_50", Play.Shown("CharParent_CountD"));
        Play.Run("frames 314");
        Assert.False(FadeChange.isFadeOut);
        Play.Run("frames 1");
        // The fade out begins 1+314+1 = 316 frames into the test.
        Assert.True(FadeChange.isFadeOut);
        Assert.DoesNotContain("scene", Play.Run("frames 44"));
        // The submit scene loads 44+1 frames after the fade starts, which is 360 frames after the
        // game-over frame.
        Assert.EndsWith("scene submit\n", Play.Run("frames 1"));
        Play.Run("frames 1");
        // One more frame lets the submit scene fill in the score, padded to three digits, so 7
        // shows as 007.
        Assert.Equal("あなたのスコア : 007", GameObject.Find("YourScore").GetComponent<Text>().text);
    }
}
