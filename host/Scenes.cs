/*
 * Builds the objects the game scripts look up by name and tag, with placeholder sprites and clips
 * that carry only a name. Add first registers assets with Resources: font sprites and the CharChip
 * and Hikki prefabs. Resources.Add takes a GameObject out of the scene, so Instantiate can later
 * copy it as a prefab. Add then gives Engine one builder per scene name, and Engine runs it on
 * LoadScene and calls Awake on the new objects afterwards. Obj, Box, CharText and Fade make single
 * objects. Sound and Ranking make their shared object only when no earlier scene has left one
 * behind.
 */
using UnityEngine;
using UnityEngine.UI;

//--
//シーンと素材：スクリプトが探す名前・タグのオブジェクトを作る（絵と音は空の仮素材）
//--

public static class Scenes
{
    public static void Add()
    {
        // Registers 128 sprites, font_0 to font_127, in the Images folder.
        for (int i = 0; i < 128; i++) { Resources.Add("Images/font_" + i, Art("font_" + i)); }
        // The empty sprite name gives the chip a SpriteRenderer with no picture.
        var chip = Obj("CharChip", 0, 0, null, "");
        chip.AddComponent<CharChip>();
        Resources.Add("Prefabs/CharChip", chip);
        // A box of 0.16 by 0.16, one grid cell, tagged Hikki.
        var hikki = Box("Hikki", "Hikki", 0, 0, null, 0.16f, 0.16f);
        // Arts gives six sprites, hikki0 to hikki5.
        hikki.AddComponent<Game_HikkiCtrl>().Chr = Arts("hikki", 6);
        Resources.Add("Prefabs/Hikki", hikki);

        Engine.AddScene("rogo", () =>
        {
            // Every scene but SampleScoreBoard and SampleGame starts with a fully black overlay,
            // and FadeChange reads its alpha in Start.
            Fade(1);
            Ranking();
            // QuickRanking is made before RogoTimer, so its Awake runs first and sets Instance
            // before RogoTimer's Awake.
            Obj("Rogo", 0, 0, null, "rogo").AddComponent<RogoTimer>();
        });
        Engine.AddScene("title", () =>
        {
            Fade(1);
            Sound();
            Obj("Copyright", 0, -2.8f, null, null).AddComponent<Text>();
            // The buttons are children of Buttons at (0, 0), so their local positions are also
            // their world positions.
            var b = Obj("Buttons", 0, 0, null, null).AddComponent<Title_ButtonCtrl>().transform;
            Box("Start", "Button_Start", 0, -0.4f, b, 1.6f, 0.4f);
            Box("Ranking", "Button_Ranking", 0, -1f, b, 1.6f, 0.4f);
            Box("Manual", "Button_Manual", 0, -1.6f, b, 1.6f, 0.4f);
            Box("STest", "Button_STest", 0, -2.2f, b, 1.6f, 0.4f);
            // Tagged Untagged, unlike the buttons, which all carry a Button_ tag.
            Box("Chara", "Untagged", 0.6f, 0.8f, null, 0.4f, 0.4f).AddComponent<Title_PrivacyLink>();
        });
        Engine.AddScene("game", () =>
        {   //マス目は x -0.96〜0.96、y -1.68〜1.52（0.16 刻み）、壁はその外
            Fade(1);
            Sound();
            Obj("backg", 0, 0, null, "backg").AddComponent<Game_FinishJudge>();
            // Digit displays whose chips are added later as children. CharText gives them no
            // SpriteRenderer of their own.
            CharText("CharParent_ScoreNC", -0.96f, 1.84f);
            CharText("CharParent_Score", -0.48f, 1.84f);
            CharText("CharParent_CountD", 0, 0);
            Obj("HikkiParent", 0, 0, null, null).AddComponent<Game_HikkiBorn>();
            // Room and Pit share Game_RoomWarp and differ in tag and in their three sprites each.
            Box("Room", "Room", 0, 0, null, 0.16f, 0.16f).AddComponent<Game_RoomWarp>().Chr = Arts("room", 3);
            Box("Pit", "SparkP", 0, 0, null, 0.16f, 0.16f).AddComponent<Game_RoomWarp>().Chr = Arts("pit", 3);
            Obj("Life", 0.16f, 1.84f, null, "life");
            // The walls cover exactly the ring of cells around the grid. WallL spans x -1.2 to
            // -1.04 and y -1.92 to 1.76. WallB and WallT span y -1.92 to -1.76 and 1.60 to 1.76,
            // and x -1.2 to 1.2. A Hikki at x -0.96 meets WallL edge to edge. In exact numbers
            // |-0.96 + 1.12| × 2 = 0.32 is not below 0.16 + 0.16, so Engine's strict test would
            // not count it as touching.
            Box("WallL", "Spark", -1.12f, -0.08f, null, 0.16f, 3.68f).AddComponent<Game_WallDraw>().Chr = Arts("wall", 3);
            Box("WallR", "Spark", 1.12f, -0.08f, null, 0.16f, 3.68f).AddComponent<Game_WallDraw>().Chr = Arts("wall", 3);
            Box("WallB", "Spark", 0, -1.84f, null, 2.4f, 0.16f).AddComponent<Game_WallDraw>().Chr = Arts("wall", 3);
            Box("WallT", "Spark", 0, 1.68f, null, 2.4f, 0.16f).AddComponent<Game_WallDraw>().Chr = Arts("wall", 3);
        });
        Engine.AddScene("submit", () =>
        {
            Fade(1);
            Sound();
            Ranking();
            CharText("CharParent_SScoreNC", -0.48f, 1.2f);
            Obj("YourScore", 0, 0.6f, null, null).AddComponent<Text>();
            // The input field that "type NameSpace …" fills in.
            Obj("NameSpace", 0, 0, null, "namespace").AddComponent<InputField>();
            var b = Obj("Buttons", 0, 0, null, null).AddComponent<Submit_ButtonCtrl>().transform;
            Box("OK", "Button_OK", 0, -1.2f, b, 0.8f, 0.4f);
            // Send sits outside Buttons, so it is a separate object and not one of
            // Submit_ButtonCtrl's children.
            Obj("Send", 0.6f, -0.6f, null, "send").AddComponent<Submit_NameSend>();
        });
        // Ranking and manual are built identically, so they differ only in the scene name the
        // scripts see.
        Engine.AddScene("ranking", RankingOrManual);
        Engine.AddScene("manual", RankingOrManual);
        Engine.AddScene("stest", () =>
        {
            Fade(1);
            Sound();
            CharText("CharParent_STestNC", -0.4f, 1.2f);
            CharText("CharParent_BGMNC", -0.96f, 0.4f);
            CharText("CharParent_SENC", -0.96f, -0.4f);
            CharText("CharParent_BGMTrack", 0.96f, 0.4f);
            CharText("CharParent_SETrack", 0.96f, -0.4f);
            var b = Obj("Buttons", 0, 0, null, null).AddComponent<STest_ButtonCtrl>().transform;
            Box("BPrev", "Button_BPrev", -0.6f, 0.8f, b, 0.4f, 0.4f);
            Box("BPlay", "Button_BPlay", 0, 0.8f, b, 0.4f, 0.4f);
            Box("BNext", "Button_BNext", 0.6f, 0.8f, b, 0.4f, 0.4f);
            Box("SPrev", "Button_SPrev", -0.6f, 0f, b, 0.4f, 0.4f);
            Box("SPlay", "Button_SPlay", 0, 0f, b, 0.4f, 0.4f);
            Box("SNext", "Button_SNext", 0.6f, 0f, b, 0.4f, 0.4f);
            Box("OK", "Button_OK", 0, -1.2f, b, 0.8f, 0.4f);
        });
        Engine.AddScene("SampleScoreBoard", () =>
        {
            Fade(0); //このシーンはフェードインしない
            Ranking();
            var board = Obj("Board", 0, 0, null, null).AddComponent<SampleScoreBoard>();
            // The board's Text fields are wired here, because nothing else assigns them.
            board.scoreBoardText = Obj("ScoreBoard", 0, 0.8f, null, null).AddComponent<Text>();
            board.playerCounter = Obj("PlayerCounter", 0, -0.8f, null, null).AddComponent<Text>();
        });
        // SampleGame has no objects at all.
        Engine.AddScene("SampleGame", () => { });
    }

    static void RankingOrManual()
    {
        Fade(1);
        Sound();
        Ranking();
        CharText("CharParent_SimpleMNC", -0.48f, 1.2f);
        Obj("Game_Ranking", 0, 0, null, null).AddComponent<Text>();
        Obj("Buttons", 0, 0, null, null).AddComponent<Ranking_ButtonCtrl>();
    }

    static Sprite Art(string name) { return new Sprite { name = name }; }

    //sprite が null なら SpriteRenderer なし、"" なら絵なし
    static GameObject Obj(string name, float x, float y, Transform parent, string sprite)
    {
        var o = new GameObject(name);
        // The parent is set before localPosition, so x and y are taken relative to the parent.
        // With a null parent, local and world positions are the same.
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        if (sprite != null) { o.AddComponent<SpriteRenderer>().sprite = sprite == "" ? null : Art(sprite); }
        return o;
    }

    static Sprite[] Arts(string name, int n)
    {
        var a = new Sprite[n];
        for (int i = 0; i < n; i++) { a[i] = Art(name + i); }
        return a;
    }

    //タップや接触の当たり判定を持つ絵
    static GameObject Box(string name, string tag, float x, float y, Transform parent, float w, float h)
    {
        // Each box's sprite is its name in lower case: "WallL" gives "walll".
        var o = Obj(name, x, y, parent, name.ToLower());
        o.tag = tag;
        // The collider's box is w × h, centred on the object's world position.
        o.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
        return o;
    }

    static void CharText(string name, float x, float y) { Obj(name, x, y, null, null).AddComponent<CharParent>(); }

    static void Fade(float alpha)
    {
        var o = Obj("Fade", 0, 0, null, "fade");
        // Alpha 1 makes FadeChange start at 40 (black), and alpha 0 makes it start at 0 (clear).
        o.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, alpha);
        o.AddComponent<FadeChange>();
    }

    //前のシーンから残っていなければ作る
    static void Sound()
    {
        if (GameObject.Find("SoundManager") != null) { return; }
        var s = Obj("SoundManager", 0, 0, null, null).AddComponent<SoundManager>();
        // Both sources are children of SoundManager, so they go with it when it is dropped or
        // kept.
        s.bgmSource = Obj("bgmSource", 0, 0, s.transform, null).AddComponent<AudioSource>();
        s.seSource = Obj("seSource", 0, 0, s.transform, null).AddComponent<AudioSource>();
        // Writes into bgmtrack and setrack by index, so SoundManager must already hold arrays with
        // at least 3 and 6 slots.
        for (int i = 0; i < 3; i++) { s.bgmtrack[i] = new AudioClip { name = "bgm" + i }; }
        for (int i = 0; i < 6; i++) { s.setrack[i] = new AudioClip { name = "se" + i }; }
    }

    static void Ranking()
    {
        // QuickRanking marks itself kept in Awake, so after the first scene this check finds it
        // and no second copy is made.
        if (GameObject.Find("QuickRanking") == null) { Obj("QuickRanking", 0, 0, null, null).AddComponent<QuickRanking>(); }
    }
}
