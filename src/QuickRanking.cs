/*
 * Caches the ten best scores and the number of players from the NCMB "Ranking" class. The single
 * instance survives scene loads and is reached through Instance. Each fetch replaces its cache
 * only when the query succeeds, and it calls back either way, so callers always continue.
 * GetRankingByText formats whatever is cached at that moment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NCMB;

//--
//ランキング（NCMB の Ranking クラス、name と score）
//--

public class QuickRanking : MonoBehaviour
{
    public static QuickRanking Instance;

    public int PlayerCount { get; private set; }

    private List<NCMBObject> rankList = new List<NCMBObject>(); //上位10件

    void Awake()
    {   // Kept through every scene, so the logo screen's fetch serves later screens.
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void FetchRanking(Action callback)
    {
        var query = new NCMBQuery<NCMBObject>("Ranking");
        query.OrderByDescending("score");
        query.Limit = 10;
        query.FindAsync((List<NCMBObject> objList, NCMBException e) =>
        {
            // On an error the previous list stays, so the text keeps showing the last good
            // ranking.
            if (e == null) { rankList = objList; }
            if (callback != null) { callback(); }
        });
    }

    public void SaveRanking(string name, int score, Action callback)
    {
        var obj = new NCMBObject("Ranking");
        obj["name"] = name;
        obj["score"] = score;
        obj.SaveAsync((NCMBException e) =>
        {
            // The callback runs even when saving failed, and the error is dropped.
            if (callback != null) { callback(); }
        });
    }

    //一行に順位・名前・スコア、上位から
    public string GetRankingByText()
    {
        var text = "";
        for (int i = 0; i < rankList.Count; i++)
        {
            if (i > 0) { text += "\n"; }
            // D3 pads to three digits: 12 becomes "012", while 1234 stays "1234".
            text += (i + 1) + ". " + rankList[i]["name"] + " " + Convert.ToInt32(rankList[i]["score"]).ToString("D3");
        }
        return text;
    }

    public void FetchPlayerCount(Action callback)
    {
        var query = new NCMBQuery<NCMBObject>("Ranking");
        query.CountAsync((int count, NCMBException e) =>
        {
            // On an error PlayerCount keeps its old value, which is 0 before any successful fetch.
            if (e == null) { PlayerCount = count; }
            if (callback != null) { callback(); }
        });
    }
}
