/*
 * Shows the final score on the submit screen and sends the typed name with that score to the
 * ranking through QuickRanking, at most once per scene.
 */
using UnityEngine;
using UnityEngine.UI;

//--
//スコア送信画面 スコア送信用プログラム
//--

public class Submit_NameSend : MonoBehaviour {
    private bool submitf;

    private InputField nameIF;
    private Text yscoreT;

    private QuickRanking rankQR;

    void Start ()
    {
        nameIF = GameObject.Find("NameSpace").GetComponent<InputField>();
        yscoreT = GameObject.Find("YourScore").GetComponent<Text>();

        rankQR = GameObject.Find("QuickRanking").GetComponent<QuickRanking>();
        rankQR.FetchRanking(null);

        // "D3" pads to three digits, so a score of 7 shows as "007".
        yscoreT.text = ("あなたのスコア : " + Game_FinishJudge.score.ToString("D3"));

        submitf = false; //二重送信対策
    }

	/// <summary>
	/// submitf is never cleared here, so only the first call sends anything.
	/// </summary>
	public void NSend ()
    {
		if (submitf == false) {
            submitf = true;
            rankQR.SaveRanking(nameIF.text,Game_FinishJudge.score,null);
        }
    }
}
