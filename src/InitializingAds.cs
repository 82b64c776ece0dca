/*
 * Starts the Unity Ads service with the stored game id and test mode off, on platforms that
 * support it.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class InitializingAds : MonoBehaviour
{
    private string androidGameId = "YOUR_GAME_ID";
    void Start()
    {
        if(Advertisement.isSupported)
        {
            Advertisement.Initialize(androidGameId, false);
        }
    }
}
