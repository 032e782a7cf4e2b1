/*
 * Places the Room or Pit object on a random 16-unit grid cell. StartWarp moves it and starts a
 * 30-frame half-transparent countdown, during which enemies can't score on it.
 */
using UnityEngine;

public class Game_RoomWarp : MonoBehaviour
{
    float rmx;
    float rmy;
    int rmw;
    int anic;
    public Sprite[] Chr;
    SpriteRenderer rmSR;
    Game_FinishJudge bgFJ;
    SoundManager soundM;

    // Use this for initialization
    void Start()
    {
        rmSR = this.GetComponent<SpriteRenderer>();
        bgFJ = GameObject.Find("backg").GetComponent<Game_FinishJudge>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // x spans -96 to 96 and y spans -168 to 152, since Random.Range excludes its int upper
        // bound.
        rmx = Random.Range(-6, 7) * 16;
        rmy = Random.Range(-11, 10) * 16 + 8;
        rmw = 0;
        this.transform.position = new Vector3(rmx * (100 / 10000f), rmy * (100 / 10000f), 0f);
        anic = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (rmw > 0) { rmw--; }

        if (this.tag == "SparkP")
        {        //火花に触れられたら
            // Only SparkP-tagged objects animate, cycling three sprites at two frames each.
            anic = (anic + 1) % 6;
            rmSR.sprite = Chr[anic / 2];
        }

        if (rmw > 0) { rmSR.color = new Color(1f, 1f, 1f, 0.5f); }
        else { rmSR.color = new Color(1f, 1f, 1f, 1f); }
    }

    public void StartWarp()
    {
        int nextX;
        int nextY;
        do
        {
            nextX = Random.Range(-6, 7) * 16;
            nextY = Random.Range(-11, 10) * 16 + 8;
        } while (Mathf.Abs(nextX) < 24 || Mathf.Abs(nextY - 8) < 24);
        rmx = nextX;
        rmy = nextY;
        rmw = 30;
        this.transform.position = new Vector3(rmx * (100 / 10000f), rmy * (100 / 10000f), 0f);
    }

    public Vector3 GetPos()
    {   //座標弾く
        return new Vector3(rmx, rmy, 0);
    }

    public int GetWarp()
    {             //返還待ち時間弾く
        return rmw;
    }

    public void PlusWarp()
    {              //返還待ち時間加算
        rmw += 1;
    }
}
