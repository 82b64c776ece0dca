/*
 * Offers a rewarded video once the cooldown stored in "AdTime" has passed, and pays 400 coins when
 * the viewer watches it to the end. ShowRewardedAd starts the ad with HandleShowResult as its
 * callback, and that callback sets the next allowed time two hours ahead.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;

public class RwardedAD : MonoBehaviour
{
    public GameObject rewardUI;
    public GameObject canvasAD;
    public void ShowRewardedAd()
    {
        // Uses the same date check as AdButtonManager, so pressing the button before the cooldown
        // ends does nothing.
        if (System.Convert.ToDateTime(PlayerPrefs.GetString("AdTime"), CultureInfo.InvariantCulture).CompareTo(System.DateTime.Now) < 0)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
               
            }
        }
    }
    public void HandleShowResult(ShowResult result)
    {
        switch(result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                DataManager.instance.coins = DataManager.instance.coins + 400;
                PlayerPrefs.SetString("AdTime", System.DateTime.Now.AddHours(2).ToString(CultureInfo.InvariantCulture));

                // The coin total is saved together with the new cooldown, so the reward is kept
                // across restarts.
                PlayerPrefs.SetInt("Coins", DataManager.instance.coins);
                PlayerPrefs.Save();
                rewardUI.SetActive(true);
                canvasAD.SetActive(false);
                Debug.Log(PlayerPrefs.GetString("AdTime"));
                DataManager.instance.rewardedAdTimer = 120;
                
                break;
            // Skipped and failed views pay nothing and leave AdTime unchanged, so the ad can be
            // tried again at once.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


}
