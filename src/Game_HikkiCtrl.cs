/*
 * Drives one enemy. HBorn sets it up, and then during play each frame it waits out a spawn delay,
 * moves in one of four directions, animates, and runs down a death timer. Trigger contacts decide
 * its fate: spark tags start the death timer, while touching a Room-tagged object that isn't
 * warping scores a point, moves both Room and Pit, and removes the enemy. A death timer that runs
 * out costs a life instead. Positions are kept in units of a hundredth of a world unit.
 */
using UnityEngine;

public class Game_HikkiCtrl : MonoBehaviour
{
    int hkn;
    float hkx;
    float hky;
    int hkh;
    int hkb;
    int hkd;
    int anic;
    public Sprite[] Chr;
    SpriteRenderer hkSR;
    Game_HikkiBorn hkpHB;
    Game_FinishJudge bgFJ;
    SoundManager soundM;
    Game_RoomWarp[] roomRW = new Game_RoomWarp[2];

    // Update is called once per frame
    void Update()
    {
        if (Game_FinishJudge.gamef == 1)
        {    //　ゲームスタート
            // The enemy moves only while neither the spawn wait hkb nor the death timer hkd is
            // running.
            if (hkb == 0 && hkd == 0)
            {   //移動
                switch (hkh)
                {
                    // Speed grows with hkn: type 0 moves 0.25 units per frame and type 4 moves
                    // 0.75.
                    case 0: hky -= (hkn + 2) * 0.125f; break;
                    case 1: hky += (hkn + 2) * 0.125f; break;
                    case 2: hkx -= (hkn + 2) * 0.125f; break;
                    case 3: hkx += (hkn + 2) * 0.125f; break;
                }
            }
            if (hkb > 0) { hkb--; }    //出現待ち
            if (hkd > 0)
            {   //やられた(´Д`)ｳｯ
                hkd--;
                if (hkd == 0)
                {   //敵消滅
                    // When the 60-frame death timer ends, the player loses a life. The return
                    // skips drawing for an object that is already being destroyed.
                    Game_FinishJudge.life--;
                    bgFJ.DrawLife(Game_FinishJudge.life);
                    Destroy(this.gameObject);
                    return;
                }
            }

            //はねコロ描画
            this.transform.position = new Vector3(hkx * (100 / 10000f), hky * (100 / 10000f), 0f);
            anic = (anic + 1) % 24;
            if (hkd > 0)
            {   //やられ時
                // hkd / 3 is integer division, so each death pose lasts 3 frames and the four
                // poses repeat every 12 frames.
                switch (Mathf.FloorToInt(hkd / 3) % 4)
                {
                    case 0: hkSR.sprite = Chr[4]; hkSR.flipX = true; break;
                    case 1: hkSR.sprite = Chr[5]; hkSR.flipX = true; break;
                    case 2: hkSR.sprite = Chr[5]; hkSR.flipX = false; break;
                    case 3: hkSR.sprite = Chr[4]; hkSR.flipX = false; break;
                }
            }
            else
            {           //通常時
                switch (hkh)
                {
                    case 0:
                    case 1:
                        hkSR.sprite = Chr[hkh];
                        // anic runs from 0 to 23. Vertical movement mirrors the same sprite every
                        // 12 frames, while horizontal movement alternates Chr[2] and Chr[3] and is
                        // mirrored for hkh 2.
                        hkSR.flipX = (Mathf.Floor(anic / 12) == 1);
                        break;
                    case 2:
                    case 3:
                        hkSR.sprite = Chr[Mathf.FloorToInt(anic / 12) + 2];
                        hkSR.flipX = (hkh == 2);
                        break;
                }
                if (hkb > 0)
                {   //出現待ち時、半透明
                    // A higher hkn lowers green and blue, so hkn 4 gives (1, 0.75, 0.5). During
                    // the spawn wait the enemy is drawn at half alpha.
                    hkSR.color = new Color(1, 1 - (hkn * 0.0625f), 1 - (hkn * 0.125f), 0.5f);
                }
                else
                {
                    hkSR.color = new Color(1, 1 - (hkn * 0.0625f), 1 - (hkn * 0.125f), 1f);
                }
            }
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (Game_FinishJudge.gamef == 1)
        {  
            // Each kind of contact is ignored while the spawn wait or death timer is running, so
            // an enemy can't be killed twice or hit before it becomes active.
            if (col.gameObject.tag == "Spark")
            {       //オブジェクトに火花ぴったり→崩壊する( ﾟдﾟ) 
                if (hkb == 0 && hkd == 0)
                {   //敵の状態がおかしくならないように
                    soundM.sePlay(5, 0.75f);
                    hkd = 60;
                    hkSR.sprite = Chr[4];
                    hkSR.flipX = false;
                }
            }
            else if (col.gameObject.tag == "SparkP")
            {    //オブジェクトの火花が軽く触れた場合
                if (hkb == 0 && hkd == 0)
                {   //敵の状態がおかしくならないように
                    // If the touched object's warp counter is 0, the enemy dies. Otherwise
                    // PlusWarp adds one to that counter for each frame of contact, working against
                    // its per-frame countdown.
                    if (col.gameObject.GetComponent<Game_RoomWarp>().GetWarp() == 0)
                    {   //消えかけてたら崩壊する確定的に仕方ないね(´・ω・`)
                        soundM.sePlay(5, 0.75f);
                        hkd = 60;
                        hkSR.sprite = Chr[4];
                        hkSR.flipX = false;
                    }
                    else
                    {   //あと少しで消えるからそのまま消える
                        col.gameObject.GetComponent<Game_RoomWarp>().PlusWarp();
                    }
                }
            }
            else if (col.gameObject.tag == "Room")
            {          //オブジェクトに引っかかっちゃったよ(TДT)
                if (hkb == 0 && hkd == 0)
                {   //敵の状態がおかしくならないように
                    // A point is scored only while Room is not mid-warp, and each point moves both
                    // Room and Pit to new cells through StartWarp.
                    if (col.gameObject.GetComponent<Game_RoomWarp>().GetWarp() == 0)
                    {
                        soundM.sePlay(4, 0.75f);
                        Game_FinishJudge.score++;
                        bgFJ.DrawScore(Game_FinishJudge.score);
                        roomRW[0].StartWarp();
                        roomRW[1].StartWarp();
                        Destroy(this.gameObject);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Must be called right after instantiation, because it is the only place the renderer and
    /// scene references are set before Update uses them.
    /// </summary>
    public void HBorn(int num, int x, int y)
    {     //エネミー座標リセット
        hkSR = this.GetComponent<SpriteRenderer>();
        hkpHB = GameObject.Find("HikkiParent").GetComponent<Game_HikkiBorn>();
        roomRW[0] = GameObject.Find("Room").GetComponent<Game_RoomWarp>();
        roomRW[1] = GameObject.Find("Pit").GetComponent<Game_RoomWarp>();
        bgFJ = GameObject.Find("backg").GetComponent<Game_FinishJudge>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        hkn = num;
        hkx = x;
        hky = y;
        // Random.Range(0, 4) picks a direction from 0 to 3, and the enemy then waits 60 frames
        // before moving.
        hkh = Random.Range(0, 4);
        hkb = 60;
        hkd = 0;
        this.transform.position = new Vector3(x * (100 / 10000f), y * (100 / 10000f), 0f);
        hkSR.sprite = Chr[Mathf.Min(hkh, 2)];
        hkSR.flipX = (hkh == 2);
        anic = 0;
    }

    //以降、GetX,SetX 各情報取得
    public int GetNum()
    {   //エネミー番号弾く
        return hkn;
    }
    public Vector3 GetPos()
    {   //座標弾く
        return new Vector3(hkx, hky, 0);
    }
    public int GetAngle()
    {   //角度弾く
        return hkh;
    }
    public int GetBorn()
    {     //出現待ち時間弾く
        return hkb;
    }
    public int GetDie()
    {     //やられた待ち時間弾く
        return hkd;
    }

    public void SetNum(int num)
    {     //エネミー番号収納
        hkn = num;
    }
    public void SetPos(Vector3 pos)
    {     //座標収納
        hkx = pos.x;
        hky = pos.y;
    }
    public void SetAngle(int angle)
    {     //角度収納
        hkh = angle;
    }
    public void SetBorn(int born)
    {     //出現待ち時間収納
        hkb = born;
    }
    public void SetDie(int die)
    {     //やられた待ち時間収納
        hkd = die;
    }

    public void SpinAngle()
    {   //方向転換
        // Each click turns the enemy through 0, 2, 1, 3 in order, so four clicks bring it back to
        // its first direction.
        switch (hkh)
        {
            case 0: hkh = 2; break;     //上 → 左
            case 1: hkh = 3; break;     //下 → 右
            case 2: hkh = 1; break;     //左 → 下
            case 3: hkh = 0; break;     //右 → 上
        }
    }
}
