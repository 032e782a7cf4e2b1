/*
 * Counts Update frames to time the logo: fade-in on frame 1, fade-out on frame 200, title scene on
 * frame 240, after starting a ranking fetch.
 */
using UnityEngine;

//--
//ロゴ画面を４秒表示
//--

public class RogoTimer : MonoBehaviour {
	int rogocnt;

    void Start ()
    {
        GameObject.Find("QuickRanking").GetComponent<QuickRanking>().FetchRanking(null);//オブジェクト群高速化のための仕組み
        rogocnt = 0;
    }

	void Update () {
		rogocnt++;
		if (rogocnt == 1) { FadeChange.isFadeIn = true; }
		else if (rogocnt == 200) { FadeChange.isFadeOut = true; }
		else if (rogocnt == 240) { Application.LoadLevel("title"); }
	}
}
