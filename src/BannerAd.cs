using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
public class BannerAd : MonoBehaviour
{
    public string bannerPlacement = "banner";
    void Start()
    {
        StartCoroutine(ShowBannerWhenReady());
    }
    IEnumerator ShowBannerWhenReady()
    {
        // Polls "banner" twice a second, but shows bannerPlacement; the two must name the same
        // placement.
        while(!Advertisement.IsReady("banner"))
        {
            yield return new WaitForSeconds(0.5f);
        }
        Advertisement.Show(bannerPlacement);
    }
}
