using UnityEngine;
using UnityEngine.UI;

//--
//シーンと素材：スクリプトが探す名前・タグのオブジェクトを作る（絵と音は空の仮素材）
//--

public static class Scenes
{
    public static void Add()
    {
        for (int i = 0; i < 128; i++) { Resources.Add("Images/font_" + i, Art("font_" + i)); }
        var chip = Obj("CharChip", 0, 0, null, "");
        chip.AddComponent<CharChip>();
        Resources.Add("Prefabs/CharChip", chip);

        Engine.AddScene("rogo", () =>
        {
            Fade(1);
            Ranking();
            Obj("Rogo", 0, 0, null, "rogo").AddComponent<RogoTimer>();
        });
        Engine.AddScene("title", () =>
        {
            Fade(1);
            Sound();
            Obj("Copyright", 0, -2.8f, null, null).AddComponent<Text>();
            var b = Obj("Buttons", 0, 0, null, null).AddComponent<Title_ButtonCtrl>().transform;
            Button("Start", "Button_Start", 0, -0.4f, b, 1.6f);
            Button("Ranking", "Button_Ranking", 0, -1f, b, 1.6f);
            Button("Manual", "Button_Manual", 0, -1.6f, b, 1.6f);
            Button("STest", "Button_STest", 0, -2.2f, b, 1.6f);
            Button("Chara", "Untagged", 0.6f, 0.8f, null, 0.4f).AddComponent<Title_PrivacyLink>();
        });
        Engine.AddScene("submit", () =>
        {
            Fade(1);
            Sound();
            Ranking();
            CharText("CharParent_SScoreNC", -0.48f, 1.2f);
            Obj("YourScore", 0, 0.6f, null, null).AddComponent<Text>();
            Obj("NameSpace", 0, 0, null, "namespace").AddComponent<InputField>();
            var b = Obj("Buttons", 0, 0, null, null).AddComponent<Submit_ButtonCtrl>().transform;
            Button("OK", "Button_OK", 0, -1.2f, b, 0.8f);
            Obj("Send", 0.6f, -0.6f, null, "send").AddComponent<Submit_NameSend>();
        });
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
            Button("BPrev", "Button_BPrev", -0.6f, 0.8f, b, 0.4f);
            Button("BPlay", "Button_BPlay", 0, 0.8f, b, 0.4f);
            Button("BNext", "Button_BNext", 0.6f, 0.8f, b, 0.4f);
            Button("SPrev", "Button_SPrev", -0.6f, 0f, b, 0.4f);
            Button("SPlay", "Button_SPlay", 0, 0f, b, 0.4f);
            Button("SNext", "Button_SNext", 0.6f, 0f, b, 0.4f);
            Button("OK", "Button_OK", 0, -1.2f, b, 0.8f);
        });
        Engine.AddScene("SampleScoreBoard", () =>
        {
            Fade(0); //このシーンはフェードインしない
            Ranking();
            var board = Obj("Board", 0, 0, null, null).AddComponent<SampleScoreBoard>();
            board.scoreBoardText = Obj("ScoreBoard", 0, 0.8f, null, null).AddComponent<Text>();
            board.playerCounter = Obj("PlayerCounter", 0, -0.8f, null, null).AddComponent<Text>();
        });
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
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        if (sprite != null) { o.AddComponent<SpriteRenderer>().sprite = sprite == "" ? null : Art(sprite); }
        return o;
    }

    static GameObject Button(string name, string tag, float x, float y, Transform parent, float w)
    {
        var o = Obj(name, x, y, parent, name.ToLower());
        o.tag = tag;
        o.AddComponent<BoxCollider2D>().size = new Vector2(w, 0.4f);
        return o;
    }

    static void CharText(string name, float x, float y) { Obj(name, x, y, null, null).AddComponent<CharParent>(); }

    static void Fade(float alpha)
    {
        var o = Obj("Fade", 0, 0, null, "fade");
        o.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, alpha);
        o.AddComponent<FadeChange>();
    }

    //前のシーンから残っていなければ作る
    static void Sound()
    {
        if (GameObject.Find("SoundManager") != null) { return; }
        var s = Obj("SoundManager", 0, 0, null, null).AddComponent<SoundManager>();
        s.bgmSource = Obj("bgmSource", 0, 0, s.transform, null).AddComponent<AudioSource>();
        s.seSource = Obj("seSource", 0, 0, s.transform, null).AddComponent<AudioSource>();
        for (int i = 0; i < 3; i++) { s.bgmtrack[i] = new AudioClip { name = "bgm" + i }; }
        for (int i = 0; i < 6; i++) { s.setrack[i] = new AudioClip { name = "se" + i }; }
    }

    static void Ranking()
    {
        if (GameObject.Find("QuickRanking") == null) { Obj("QuickRanking", 0, 0, null, null).AddComponent<QuickRanking>(); }
    }
}
