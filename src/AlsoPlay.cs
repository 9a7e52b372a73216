/*
 * Fills four cross-promotion slots from a remote JSON feed and opens each slot's link when its
 * button is pressed. Start launches one coroutine that downloads and decodes the feed. For each
 * slot present under result.more_games, it stores the campaign name in GameConstants, loads the
 * image into the matching RawImage and keeps the click URL in a private field. The button handlers
 * read those fields later, so a slot whose data never arrived keeps its unset URL and texture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class AlsoPlay : MonoBehaviour
{
    public RawImage promo_1;
    public RawImage promo_2;
    public RawImage promo_3;
    public RawImage promo_4;
    string clickURL_1;
    string clickURL_2;
    string clickURL_3;
    string clickURL_4;


    void Start()
    {
        // Starting by name lets the coroutine be stopped with StopCoroutine using the same string.
        StartCoroutine("FetchDynamicAlsoPlayData");

    }


    IEnumerator FetchDynamicAlsoPlayData()
    {

        // The feed address comes from GameConstants.interstitFreqLink; yielding on the WWW object
        // suspends the coroutine until the download finishes.
        WWW req = new WWW(GameConstants.interstitFreqLink);
        yield return req;

        // On any request error the whole update is skipped and no slot changes.
        if (req.error == null)
        {
            Debug.Log("No error");
            Hashtable reqData = MiniJSON.jsonDecode(req.text) as Hashtable;

            // Each level is cast with as, so a body that is not a JSON object, or that lacks
            // result or more_games, ends the update quietly instead of throwing.
            Hashtable result = reqData != null ? reqData["result"] as Hashtable : null;

            if(result != null)
            {

                Hashtable more_games = result["more_games"] as Hashtable;

                if(more_games != null)
                {

                    // Slots are keyed one to four and each is handled on its own, so the feed may
                    // fill any subset of them.
                    Hashtable one = more_games["one"] as Hashtable;
                    Hashtable two = more_games["two"] as Hashtable;
                    Hashtable three = more_games["three"] as Hashtable;
                    Hashtable four = more_games["four"] as Hashtable;

                    if(one != null)
                    {
                        string campaignName = one["campaign"].ToString();
                        GameConstants.ALSO_PLAY_PROMO_1 = campaignName;
                        WWW imageRequest = new WWW(one["image_url"].ToString());
                        // Image downloads run one after another: slot two's request starts only
                        // after slot one's image has arrived.
                        yield return imageRequest;

                        promo_1.texture = imageRequest.texture;
                        clickURL_1 = one["click_url"].ToString();
                    }

                    if (two != null)
                    {
                        string campaignName = two["campaign"].ToString();
                        GameConstants.ALSO_PLAY_PROMO_2 = campaignName;
                        WWW imageRequest = new WWW(two["image_url"].ToString());
                        yield return imageRequest;

                        promo_2.texture = imageRequest.texture;
                        clickURL_2 = two["click_url"].ToString();

                    }

                    if (three != null)
                    {
                        string campaignName = three["campaign"].ToString();
                        GameConstants.ALSO_PLAY_PROMO_3 = campaignName;
                        WWW imageRequest = new WWW(three["image_url"].ToString());
                        yield return imageRequest;

                        promo_3.texture = imageRequest.texture;
                        clickURL_3 = three["click_url"].ToString();

                    }

                    if (four != null)
                    {
                        string campaignName = four["campaign"].ToString();
                        GameConstants.ALSO_PLAY_PROMO_4 = campaignName;
                        WWW imageRequest = new WWW(four["image_url"].ToString());
                        yield return imageRequest;

                        promo_4.texture = imageRequest.texture;
                        clickURL_4 = four["click_url"].ToString();

                    }

                }

            }

        }

    }


    /// <summary>
    /// All four buttons follow the same pattern: when the device reports some network route, log
    /// the click with the campaign name and open the stored URL; otherwise show the no-network
    /// notice.
    /// </summary>
    public void Promo_Button_1()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Cross promotion - 1", GameConstants.ALSO_PLAY_PROMO_1);
            Application.OpenURL(clickURL_1);
        }
        else
        {
            GameConstants.NoNetworkAvailable();
        }

    }

    public void Promo_Button_2()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Cross promotion - 2", GameConstants.ALSO_PLAY_PROMO_2);
            Application.OpenURL(clickURL_2);
        }
        else
        {
            GameConstants.NoNetworkAvailable();
        }
    }

    public void Promo_Button_3()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Cross promotion - 3", GameConstants.ALSO_PLAY_PROMO_3);
            Application.OpenURL(clickURL_3);
        }
        else
        {
            GameConstants.NoNetworkAvailable();
        }
    }

    public void Promo_Button_4()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Cross promotion - 4", GameConstants.ALSO_PLAY_PROMO_4);
            Application.OpenURL(clickURL_4);
        }
        else
        {
            GameConstants.NoNetworkAvailable();
        }
    }

    void Update()
    {
    }
}
