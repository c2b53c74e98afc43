/*
 * Shows a rewarded video through Unity Ads and grants a reward only when it plays to the end. If
 * hPlus is set, hPlusCity gets one more maxHackers and the flag clears; otherwise the agency's
 * uncowerState drops by 50, watchedAd is set, this object hides and the mInvocing popup resets.
 * Skipped or failed ads give nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
    [SerializeField] GameController data;
    [SerializeField] PopupMessage mInvocing;
    public bool hPlus;
    public HCity hPlusCity;
    void Start()
    {
        GameController.instance.ads = this;
    }

    public void ShowRewardedAd()
    {
        // If the ad is not ready, nothing is shown and no callback runs.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                if (hPlus)
                {
                    hPlusCity.maxHackers++;
                    hPlus = false;
                }
                else
                {
                    data.atAgency.uncowerState -= 50;
                    gameObject.SetActive(false);
                    mInvocing.reset();
                    data.atAgency.watchedAd = true;
                }
                    break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
