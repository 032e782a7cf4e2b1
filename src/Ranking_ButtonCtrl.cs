/*
 * Runs the ranking and manual screens: a scrolling background, a delayed ranking fetch and display
 * on the ranking scene only, and then a click that fades out and returns to the title while
 * keeping SoundManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Ranking_ButtonCtrl : MonoBehaviour
{
    int pbn;
    int pbc;
    float scrx;
    float scry;
    float scrz;
    int ranklc;
    SoundManager soundM;

    // Use this for initialization
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "ranking")
        {       //ランキング表示 ＝ sceneにrankingを記入
            GameObject.Find("CharParent_SimpleMNC").GetComponent<CharParent>().SetText("SCORE RANKING", 1, 1, 1);
        }
        else
        {                                            //簡単なマニュアル　＝ sceneにmanualを記入
            GameObject.Find("CharParent_SimpleMNC").GetComponent<CharParent>().SetText("SIMPLE MANUAL", 1, 1, 1);
        }
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        if (!soundM.bgmCheck())
        { soundM.bgmPlay(0, 0.5f); }
        pbn = -1;
        pbc = 46;
        if (SceneManager.GetActiveScene().name == "ranking")
        {
            // Counting down from 47, the ranking is fetched on the first frame (at 46) and its
            // text is shown 45 frames later (at 1). Clicks are ignored until the count reaches 0.
            ranklc = 47;            //ちょっと待つカウント 敗北者な時間なのか...
        }
        else
        {
            // The manual scene skips the fetch, so a click works at once.
            ranklc = 0;
        }
        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    void Update()
    {
        scrx = this.transform.position.x;
        scry = this.transform.position.y;
        scrz = this.transform.position.z;
        scrx = scrx - 0.01f;
        scry = scry + 0.01f;
        // The background moves diagonally by 0.01 per frame and wraps within a 0.32 span on each
        // axis; z is always reset to 0.
        if (scrx <= -0.16f) { scrx = 0.16f; }
        if (scry >= 0.16f) { scry = -0.16f; }
        this.transform.position = new Vector3(scrx, scry, 0);

        if (ranklc > 0)
        {
            ranklc = ranklc - 1;
            if (ranklc == 46)
            {   //ランキング読込み(サーバー通信)
                GameObject.Find("QuickRanking").GetComponent<QuickRanking>().FetchRanking(null);
            }
            else if (ranklc == 1)
            {   //ランキング表示
 				GameObject.Find("Game_Ranking").GetComponent<Text>().text = GameObject.Find("QuickRanking").GetComponent<QuickRanking>().GetRankingByText();
            }
        }
        else
        {
            if (pbn == -1)
            {
                if (Input.GetMouseButtonDown(0))
                {         //画面ポッチで始動
                    soundM.sePlay(2, 0.75f);
                    pbn = 0;
                }
            }
            else
            {
                // After the click, pbc counts down 46 frames: the fade-out starts at 45 and the
                // title loads at 0.
                pbc = pbc - 1;
                if (pbc == 45)
                {
                    FadeChange.isFadeOut = true;
                }
                else if (pbc <= 0)
                {
                    // DontDestroyOnLoad keeps the sound manager through the scene change, and
                    // Start only begins BGM 0 when bgmCheck reports that nothing is playing.
                    DontDestroyOnLoad(GameObject.Find("SoundManager"));
                    Application.LoadLevel("title");
                }
            }
        }
    }
}
