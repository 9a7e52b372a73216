using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using SimpleJSON;


/// <summary>
/// Defines the Server Leaderboard class.
/// </summary>
public class ServerLeaderboard : MonoBehaviour
{

    /// <summary>
    /// Defines the city rankings.
    /// </summary>
    public Text[] cityRank;

    /// <summary>
    /// Defines the city names.
    /// </summary>
    [Space(15)]
    public Text[] cityNames;

    /// <summary>
    /// Defines the city scores.
    /// </summary>
    [Space(15)]
    public Text[] cityScore;

    /// <summary>
    /// Defines the game mode.
    /// </summary>
    private string mode = "oneWay";

    /// <summary>
    /// Called when the class is enabled.
    /// </summary>
    void OnEnable()
    {

    }

    /// <summary>
    /// Called when the one way button is hit.
    /// </summary>
    public void OneWayButton()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // Started by name, so it can be stopped by name. The mode is whatever was last set
            // through ModeSelection, not which button was pressed.
            StartCoroutine("LoadLeaderboard");
        }

    }

    /// <summary>
    /// Called when the two way button is hit.
    /// </summary>
    public void TwoWayButton()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // Loads the same way as the one-way button. Only ModeSelection changes which board is
            // read.
            StartCoroutine("LoadLeaderboard");
        }
    }

    /// <summary>
    /// Loads the leaderboard.
    /// </summary>
    IEnumerator LoadLeaderboard()
    {
        string baseUrl = "https://scores.example/scores/irlsubmit.php?action=read";


        // Any mode other than exactly "oneWay" requests the two-lane board.
        if (mode == "oneWay")
        {
            baseUrl += "&gamemode=1l";
        } else
        {
            baseUrl += "&gamemode=2l";
        }

        Debug.Log("Leaderbord URL" + baseUrl);
        // The dialog is closed in both the success and error branches.
        Prime31.EtceteraAndroid.showProgressDialog("Loading", "Loading Leaderboard");

        WWW req = new WWW(baseUrl);

        yield return req;

        if (req.error == null)
        {
            Prime31.EtceteraAndroid.hideProgressDialog();
            JSONNode reqData = JSON.Parse(req.text);

            // Fills exactly 7 rows. The response needs at least 7 results, and each array needs 7
            // texts.
            for (int i = 0; i < 7; i++)
            {
                cityRank[i].text = (i + 1).ToString();
                // The city is picked by a code found inside _id. If no code matches, the row keeps
                // its previous name.
                if (reqData["result"][i]["_id"].ToString().Contains("BOM"))
                {
                    cityNames[i].text = "Mumbai";
                }
                if (reqData["result"][i]["_id"].ToString().Contains("BLR"))
                {
                    cityNames[i].text = "Bengaluru";
                }
                if (reqData["result"][i]["_id"].ToString().Contains("CCU"))
                {
                    cityNames[i].text = "Kolkata";
                }
                if (reqData["result"][i]["_id"].ToString().Contains("DEL"))
                {
                    cityNames[i].text = "Delhi";
                }

                if (reqData["result"][i]["_id"].ToString().Contains("MAA"))
                {
                    cityNames[i].text = "Chennai";
                }

                if (reqData["result"][i]["_id"].ToString().Contains("PNQ"))
                {
                    cityNames[i].text = "Pune";
                }

                if (reqData["result"][i]["_id"].ToString().Contains("HYD"))
                {
                    cityNames[i].text = "Hyderabad";
                }

                // The JSONNode value is turned into a string for display.
                cityScore[i].text = reqData["result"][i]["total"];
            }
        } else
        {
            Prime31.EtceteraAndroid.hideProgressDialog();
            Debug.Log("Leaderboard Error" + req.error);
        }
    }

    /// <summary>
    /// Selects a certain mode.
    /// </summary>
    /// <param name="setMode">The mode to set.</param>
    public void ModeSelection(string setMode)
    {
        // Must be called before the load buttons for the mode to take effect.
        mode = setMode;
    }


    /// <summary>
    /// Called when the class is disabled.
    /// </summary>
    void OnDisable()
    {

    }

    /// <summary>
    /// Called when the first frame is active.
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// Called every frame.
    /// </summary>
    void Update()
    {

    }
}
