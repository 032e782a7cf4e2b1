/*
 * Controls the score submit screen: it stops the BGM, fades in, drifts this object diagonally each
 * frame and waits for a tap on a collider tagged Button_OK. That tap plays SE 2 and starts a
 * 105-frame countdown. The countdown blinks the tapped button, sets the fade-out at 45 and loads
 * the title scene at 0, keeping the SoundManager across the load.
 */
using UnityEngine;

//--
//スコア送信画面 制御プログラム
//--

public class Submit_ButtonCtrl : MonoBehaviour {
    private int pbn; //プレスされたボタンの識別番号

    private int pbc; //プレス後の時間（遷移用）

	private Vector2 tp; //画面をタップした時の座標
	private Collider2D col; //タップした物

    private float scrx, scry, scrz; //ボタン上下左右移動

    private SpriteRenderer buttonSR; //ボタンの見た目に影響するもの
	
	private SoundManager soundM;
	
	void Start ()
    {
        GameObject.Find("CharParent_SScoreNC").GetComponent<CharParent>().SetText("SCORE SUBMIT",1,1,1); //タイトルを設置

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        soundM.bgmStop();

        pbn = -1; //デフォルト-1
        // 105 frames give 59 frames of blinking before the fade-out at 45, then 45 more frames for
        // the fade before the scene change.
        pbc = 105; //デフォルト0・105はオーバーシュート・FadeIn装置用

        FadeChange.isFadeIn = true;
    }
	
	void Update ()
    {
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

                // Setting pbn moves Update into the countdown branch, so later taps are ignored.
                if (col != null && col.gameObject.tag == "Button_OK") { buttonSR = col.gameObject.GetComponent<SpriteRenderer>(); soundM.sePlay(2,0.75f); pbn = 0; }
            }
        }
        else
        {
            pbc--;
            if (pbc > 45)
            {
                if ((pbc - 45) % 10 == 9) { buttonSR.color = new Color(0.5f,0.5f,0.5f,1f); } //灰色を表示
                else if ((pbc - 45) % 10 == 4) { buttonSR.color = new Color(1,1,1,1); } //通常の色を表示
            }
            else if (pbc == 45) { FadeChange.isFadeOut = true; }
            else if (pbc <= 0) { soundM.bgmStop(); DontDestroyOnLoad(GameObject.Find("SoundManager")); Application.LoadLevel("title"); }
        }
    }
}
