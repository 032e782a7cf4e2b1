using UnityEngine;
using UnityEngine.UI;

//--
//タイトル画面 制御プログラム
//--

public class Title_ButtonCtrl : MonoBehaviour {
    private int pbn; //プレスされたボタンの識別番号

    private int pbc; //プレス後の時間（遷移用）

	private Vector2 tp; //画面をタップした時の座標
	private Collider2D col; //タップした物

    private float scrx, scry, scrz; //ボタン上下左右移動

    private SpriteRenderer buttonSR; //ボタンの見た目に影響するもの
	
	private SoundManager soundM;
	
    void Start ()
    {
        // The end year is read from the device clock each time the scene starts.
        GameObject.Find("Copyright").GetComponent<Text>().text = ("(C) BRINOBEX 2018-" + System.DateTime.Now.Year.ToString()); //コピーライトの表示

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        // This keeps the title track from restarting when it is still playing, as it is after the
        // ranking and manual paths below, which leave the music running.
        if (soundM.bgmCheck() == false) { soundM.bgmPlay(0,0.5f); }

        pbn = -1; //デフォルト-1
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
            //0 スタートボタン，1 ランキング，2 遊び方，3 サウンドテスト
            if (Input.GetMouseButtonDown(0))
            {
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                col = Physics2D.OverlapPoint(tp);

                if (col != null)
                {
                    if (col.gameObject.tag == "Button_Start") { buttonSR = col.gameObject.GetComponent<SpriteRenderer>(); soundM.sePlay(1,0.75f); pbn = 0; }
                    else if (col.gameObject.tag == "Button_Ranking") { buttonSR = col.gameObject.GetComponent<SpriteRenderer>(); soundM.sePlay(1,0.75f); pbn = 1; }
                    else if (col.gameObject.tag == "Button_Manual") { buttonSR = col.gameObject.GetComponent<SpriteRenderer>(); soundM.sePlay(1,0.75f); pbn = 2; }
                    else if (col.gameObject.tag == "Button_STest") { buttonSR = col.gameObject.GetComponent<SpriteRenderer>(); soundM.sePlay(1,0.75f); pbn = 3; }
                }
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
            else if (pbc <= 0) { DontDestroyOnLoad(GameObject.Find("SoundManager")); if(pbn == 0) { soundM.bgmStop(); Application.LoadLevel("game"); } else if(pbn == 1) { Application.LoadLevel("ranking"); } else if(pbn == 2) { Application.LoadLevel("manual"); } else if(pbn == 3) { soundM.bgmStop(); Application.LoadLevel("stest"); } }
        }
    }
}
