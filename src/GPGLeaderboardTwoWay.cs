using Prime31;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Defines the GPLLeaderboard class for the two way game mode.
/// </summary>
public class GPGLeaderboardTwoWay : MonoBehaviour
{
    /// <summary>
    /// Defines an array for the rankings.
    /// </summary>
    public Text[] playerRank;

    /// <summary>
    /// Defines an array for the player names.
    /// </summary>
    [Space(15)]
    public Text[] playerName;

    /// <summary>
    /// Defines an array for the score.
    /// </summary>
    [Space(15)]
    public Text[] score;

    /// <summary>
    /// Defines the player score.
    /// </summary>
    [Space(15)]
    public Text playerScore;

    /// <summary>
    /// Called when the first frame is active.
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// Called when the class is enabled.
    /// </summary>
    void OnEnable()
    {
        Debug.Log("OnEnable GPG Leaderboard");
        // These are static events shared by every listener. If both leaderboard panels are
        // enabled, both handle every load result.
        GPGManager.loadScoresFailedEvent += loadScoresFailedEvent;
        GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;

    }

    /// <summary>
    /// Called when the class is disabled.
    /// </summary>
    void OnDisable()
    {
        Debug.Log("OnDisable GPG Leaderboard");
        GPGManager.loadScoresFailedEvent -= loadScoresFailedEvent;
        GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;

    }

    /// <summary>
    /// Loads the leaderboard.
    /// </summary>
    void LoadLeaderboard()
    {
        Debug.Log("Load Two Way Data");
        // The local two-way best comes from PlayerPrefs and is shown even when signed out.
        playerScore.text = PlayerPrefs.GetFloat("highscoretwoway", 0).ToString("0.00");
        // The dialog opens only when a request is sent, and the result handlers close it.
        if (GameServicesHelper.isAuthenticated())
        {
            EtceteraAndroid.showProgressDialog("Loading", "Loading Leaderboard");
            PlayGameServices.loadScoresForLeaderboard(GameConstants.LEADERBOARD_TWO_WAY_BEST_SCORE_ID, GPGLeaderboardTimeScope.AllTime, false, false);
        }
    }

    /// <summary>
    /// Called when the one way button is hit.
    /// </summary>
    public void OneWayButton()
    {
        // Both buttons load the two-way board on this component.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            LoadLeaderboard();
        }

    }

    /// <summary>
    /// Called when the two way button is hit.
    /// </summary>
    public void TwoWayButton()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            LoadLeaderboard();
        }
    }

    /// <summary>
    /// Called when a load score has failed.
    /// </summary>
    /// <param name="leaderboardId">The leaderboard ID.</param>
    /// <param name="error">The error.</param>
    void loadScoresFailedEvent(string leaderboardId, string error)
    {
        Debug.Log("loadScoresFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error);
        EtceteraAndroid.hideProgressDialog();
    }

    /// <summary>
    /// Occurs when a certain score loading has failed.
    /// </summary>
    /// <param name="error">The error.</param>
    void iOS_retrieveScoresFailed(string error)
    {
        Debug.Log("retrieveScoresFailedEvent: " + error);
    }

    /// <summary>
    /// Occurs when a certain score loading has succeeded.
    /// </summary>
    /// <param name="scores">The scores containing the game scores.</param>
    void loadScoresSucceededEvent(List<GPGScore> scores)
    {
        EtceteraAndroid.hideProgressDialog();

        Debug.Log("loadScoresSucceededEvent");
        Utils.logObject(scores);

        if (scores != null)
        {
            // Rows are limited to the smaller of the result count and the UI rows. playerName and
            // score must be at least as long as playerRank.
            int maxPlayers = Mathf.Min(scores.Count, playerRank.Length);
            

            Debug.Log("Max leaderboard entries " + maxPlayers);
            int cr = 0;

            for (cr = 0; cr < maxPlayers; ++cr)
            {
                playerRank[cr].text = scores[cr].rank.ToString();
                playerName[cr].text = scores[cr].displayName.ToString();

               
                Debug.Log("Leaderboard score " + scores[cr].value);
                
                float tempScore = scores[cr].value;

                Debug.Log("tempScore " + tempScore);
                // Scores are held as whole hundredths. A value of 12345 shows as "123.45".
                score[cr].text = (tempScore / 100f).ToString("0.00");
            }

            Debug.Log("SCORES : before clear " + cr);

            // Clears rows past the returned results so stale entries don't stay on screen.
            while (cr < playerRank.Length)
            {
                Debug.Log("SCORES: Clearing " + cr);
                playerRank[cr].text = string.Empty;
                playerName[cr].text = string.Empty;
                score[cr].text = string.Empty;
                cr++;
            }
        }
        else
        {
            Debug.Log("Leaderboard Error");
        }
    }


    /// <summary>
    /// Called every frame.
    /// </summary>
    void Update()
    {

    }
}
