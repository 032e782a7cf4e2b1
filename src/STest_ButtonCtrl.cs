/*
 * Runs the sound test screen through the shared SoundManager. Every frame it drifts this object
 * diagonally, and while no OK press is pending it turns taps on tagged colliders into BGM and SE
 * track selection and playback. Tapping OK plays SE 2 and stops input. The tapped button then
 * blinks, the screen fades out and, 105 frames after the press, the title scene loads with the
 * SoundManager kept alive.
 */
using UnityEngine;

//--
//サウンドテスト画面 制御プログラム
//--

public class STest_ButtonCtrl : MonoBehaviour {
	/// <summary>
	/// Stays in 0..3; values 1..3 are passed to bgmPlay as 0..2.
	/// </summary>
	private int bgmtrack; //ＢＧＭ：0=再生停止,1=title,2=game,3=result
    /// <summary>
    /// Stays in 0..5, one value per SE clip slot in SoundManager.
    /// </summary>
    private int setrack; //ＳＥトラック番号

    private float scrx, scry, scrz; //ボタン上下左右移動

    /// <summary>
    /// -1 means taps are read; once set to 0, input is skipped and the countdown in pbc runs
    /// instead.
    /// </summary>
    private int pbn; //プレスされたボタンの識別番号

    private int pbc; //プレス後の時間（遷移用）

	private Vector2 tp; //画面をタップした時の座標
	private Collider2D col; //タップした物

    private CharParent charPBGM; //BGM文字列位置
    private CharParent charPSE;  //SE文字列位置

    private SpriteRenderer buttonSR; //ボタンの見た目に影響するもの

	private SoundManager soundM;

    void Start ()
    {
        GameObject.Find("CharParent_STestNC").GetComponent<CharParent>().SetText("SOUND TEST",1,1,1); //タイトルを設置

        GameObject.Find("CharParent_BGMNC").GetComponent<CharParent>().SetText("BGM",0.5f,0.5f,0.75f); //タイトルを設置

        GameObject.Find("CharParent_SENC").GetComponent<CharParent>().SetText("SE",0.75f,0.5f,0.5f); //タイトルを設置

        charPBGM = GameObject.Find("CharParent_BGMTrack").GetComponent<CharParent>();

        charPSE = GameObject.Find("CharParent_SETrack").GetComponent<CharParent>();

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        soundM.bgmStop();
        bgmtrack = 0;
        setrack = 0;

        // "D2" pads to two digits, so track 3 shows as "03".
        charPBGM.SetText(bgmtrack.ToString("D2"),1,1,1);

        charPSE.SetText(setrack.ToString("D2"),1,1,1);

        pbn = -1; //デフォルト-1
        pbc = 105; //デフォルト0・105はオーバーシュート・FadeIn装置用

        FadeChange.isFadeIn = true;
    }

	void Update ()
    {
        // Moves up-left by 0.01 per frame and wraps each axis from ±0.16 to the opposite edge; z
        // is always reset to 0.
        scrx = transform.position.x; scry = transform.position.y; scrz = transform.position.z;
        scrx -= 0.01f;
        scry += 0.01f;
        if (scrx <= -0.16f) { scrx = 0.16f; }
        if (scry >= 0.16f) { scry = -0.16f; }
        transform.position = new Vector3(scrx, scry, 0);

        if (pbn == -1)
        {
            if (Input.GetMouseButtonDown(0))
            {
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                col = Physics2D.OverlapPoint(tp);

                if (col != null)
                {
                    if (col.gameObject.tag == "Button_OK") { buttonSR = col.gameObject.GetComponent<SpriteRenderer>(); soundM.sePlay(2,0.75f); pbn = 0; }                    
                    else if (col.gameObject.tag == "Button_BNext") //ＢＧＭトラックの切り替えだけ
                    {
                        // Wraps forward, so 3 becomes 0.
                        bgmtrack = (bgmtrack + 1) % 4;
                        charPBGM.SetText(bgmtrack.ToString("D2"),1,1,1);
                    }
                    else if (col.gameObject.tag == "Button_BPrev") //ＢＧＭトラックの切り替えだけ
                    {
                        // Adding 3 instead of subtracting 1 steps back without a negative
                        // remainder, so 0 becomes 3.
                        bgmtrack = (bgmtrack + 3) % 4;
                        charPBGM.SetText(bgmtrack.ToString("D2"),1,1,1);
                    }
                    else if (col.gameObject.tag == "Button_BPlay")
                    {
                        // Track 0 stops the music; 1..3 map to BGM clip indices 0..2, so 1 plays
                        // clip 0.
                        if (bgmtrack == 0) { soundM.bgmStop(); }
                        else { soundM.bgmPlay(bgmtrack - 1, 0.5f); }
                    }
                    else if (col.gameObject.tag == "Button_SNext")
                    {
                        setrack = (setrack + 1) % 6;
                        charPSE.SetText(setrack.ToString("D2"),1,1,1);
                    }
                    else if (col.gameObject.tag == "Button_SPrev")
                    {
                        // Same backward wrap with six tracks, so 0 becomes 5.
                        setrack = (setrack + 5) % 6;
                        charPSE.SetText(setrack.ToString("D2"),1,1,1);
                    }
                    else if (col.gameObject.tag == "Button_SPlay")
                    {
                        soundM.sePlay(setrack, 0.75f);
                    }
                }
            }
        }
        else
        {
            // After a press, pbc runs down from 104: blinking while above 45, fade-out exactly at
            // 45, and the scene change once it reaches 0.
            pbc--;
            if (pbc > 45)
            {
                // Grey is set at pbc 104, 94 and so on down to 54, and white at 99, 89 down to 49,
                // so the button flips every 5 frames and ends white.
                if ((pbc - 45) % 10 == 9) { buttonSR.color = new Color(0.5f,0.5f,0.5f,1f); } //灰色を表示
                else if ((pbc - 45) % 10 == 4) { buttonSR.color = new Color(1,1,1,1); } //通常の色を表示
            }
            else if (pbc == 45) { FadeChange.isFadeOut = true; }
            else if (pbc <= 0) { soundM.bgmStop(); DontDestroyOnLoad(GameObject.Find("SoundManager")); Application.LoadLevel("title"); }
        }
    }
}
