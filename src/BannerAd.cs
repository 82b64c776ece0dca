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
        // Polls bannerPlacement twice a second and shows it once ready.
        while(!Advertisement.IsReady(bannerPlacement))
        {
            yield return new WaitForSeconds(0.5f);
        }
        Advertisement.Show(bannerPlacement);
    }
}
