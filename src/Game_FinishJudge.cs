/*
 * Runs the game scene as a three-phase state machine held in gamef: a frame-counted countdown,
 * then play, where clicks turn enemies and new ones spawn, then a game-over pause before the
 * submit scene loads. Score, life and level are static, so enemy scripts change them directly and
 * then call DrawScore or DrawLife to refresh the display. Start resets those statics and fetches
 * the shared scene objects by name, so it must run before any enemy exists.
 */
using UnityEngine;

public class Game_FinishJudge : MonoBehaviour
{
    public static int gamef;
    public static int score;
    public static int life;
    public static int level;
    public static int lups;
    public static int bwait;
    public static int cdown;
    Vector2 tp;
    Collider2D col;
    Game_HikkiBorn hkpHB;
    CharParent scoreCP;
    SpriteRenderer lifeSR;
    SoundManager soundM;
    Game_RoomWarp[] roomRW = new Game_RoomWarp[2];

    // Use this for initialization
    void Start()
    {
        GameObject.Find("CharParent_ScoreNC").GetComponent<CharParent>().SetText("SCORE:", 1, 1, 1);
        hkpHB = GameObject.Find("HikkiParent").GetComponent<Game_HikkiBorn>();
        roomRW[0] = GameObject.Find("Room").GetComponent<Game_RoomWarp>();
        roomRW[1] = GameObject.Find("Pit").GetComponent<Game_RoomWarp>();
        scoreCP = GameObject.Find("CharParent_Score").GetComponent<CharParent>();
        lifeSR = GameObject.Find("Life").GetComponent<SpriteRenderer>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        score = 0;
        scoreCP.SetText(score.ToString("D3"), 1, 1, 1);
        life = 5;
        lifeSR.size = new Vector2(life * 16, 16);
        level = 0;
        lups = 5;
        gamef = 0;
        bwait = 0;
        cdown = 240;
        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Levels rise at thresholds that grow by (level + 1) * 5. Starting from lups = 5, a score
        // of 5 gives level 1 and lups 15, and a score of 15 gives level 2 and lups 30. At most one
        // level is gained per frame.
        if (score >= lups)
        {
            level++;
            lups += (level + 1) * 5;
        }

        if (gamef == 0)
        {    //カウントダウン
            // cdown starts at 240 frames, so 3, 2, 1 and START! appear 40 frames apart from frame
            // 80 onward, and play begins when cdown reaches 0.
            cdown--;
            if (cdown == 160)
            {
                GameObject.Find("CharParent_CountD").transform.position = new Vector3(0f, 0f, 0f);
                GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("3", 0, 0.75f, 0.75f);
                soundM.sePlay(0, 0.75f);
            }
            else if (cdown == 120)
            {
                GameObject.Find("CharParent_CountD").transform.position = new Vector3(0f, 0f, 0f);
                GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("2", 0, 0.75f, 0.75f);
                soundM.sePlay(0, 0.75f);
            }
            else if (cdown == 80)
            {
                GameObject.Find("CharParent_CountD").transform.position = new Vector3(0f, 0f, 0f);
                GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("1", 0, 0.75f, 0.75f);
                soundM.sePlay(0, 0.75f);
            }
            else if (cdown == 40)
            {
                // START! and later GAME OVER are moved left of the origin, because CharParent lays
                // its glyphs out to the right of its position.
                GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.4f, 0f, 0f);
                GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("START!", 0, 0.75f, 0.75f);
                soundM.sePlay(1, 0.75f);
            }
            else if (cdown <= 0)
            {
                GameObject.Find("CharParent_CountD").GetComponent<CharParent>().ClrText();
                soundM.bgmPlay(1, 0.5f);
                gamef = 1;
            }
        }
        else if (gamef == 1)
        {       //ゲームスタート
            if (Input.GetMouseButtonDown(0))
            {
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                col = Physics2D.OverlapPoint(tp);
                if (col != null && col.gameObject.tag == "Hikki")
                {
                    soundM.sePlay(3, 0.75f);
                    col.gameObject.GetComponent<Game_HikkiCtrl>().SpinAngle();
                }
            }
            if (bwait > 0)
            {
                bwait--;
            }
            // A new enemy is added only while fewer than level + 1 are present and the 90-frame
            // wait has run out. Random.Range with int bounds picks a type from 0 to 4, and the
            // enemy starts at (0, -8).
            if (Game_HikkiBorn.hikkic < (level + 1) && bwait <= 0)
            {
                bwait = 90;
                hkpHB.EnemyBorn(Random.Range(0, 5), 0, -8);
            }

            if (life <= 0)
            {       //ゲーム終了？
                GameObject.Find("CharParent_CountD").transform.position = new Vector3(-0.64f, 0.24f, 0);
                GameObject.Find("CharParent_CountD").GetComponent<CharParent>().SetText("GAME OVER", 0.75f, 0, 0.75f);
                soundM.bgmPlay(2, 0.5f);
                // Game over lasts 360 frames: the fade-out starts with 45 frames left, and the
                // submit scene loads at 0.
                cdown = 360;
                gamef = 2;
            }
        }
        else if (gamef == 2)
        {
            cdown--;
            if (cdown == 45)
            {
                FadeChange.isFadeOut = true;
            }
            else if (cdown <= 0)
            {
                Application.LoadLevel("submit");
            }
        }

    }

    public void DrawScore(int score)
    {
        // D3 pads the score to three digits, so a score of 7 shows as 007.
        scoreCP.SetText(score.ToString("D3"), 1, 1, 1);
    }

    public void DrawLife(int life)
    {
        // The life bar is 16 units wide per life, so 5 lives draw 80 wide.
        lifeSR.size = new Vector2(life * 16, 16);
    }

}
