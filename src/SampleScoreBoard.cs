/*
 * Shows the ranking text already held by QuickRanking at once, fills in the player count when
 * FetchPlayerCount calls back, and offers a button handler that returns to SampleGame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SampleScoreBoard : MonoBehaviour
{
    public Text scoreBoardText, playerCounter;

    void Start()
    {
        scoreBoardText.text = QuickRanking.Instance.GetRankingByText();
        QuickRanking.Instance.FetchPlayerCount(SetPlayerCounter);
    }

    void SetPlayerCounter()
    {
        playerCounter.text = "Total Player Count: " + QuickRanking.Instance.PlayerCount;
    }

    public void BackToMainGame()
    {
        SceneManager.LoadScene("SampleGame");
    }
}
