/*
 * While DataManager's waveClearUITimer is zero or above, the wave-clear text and image are shown;
 * every frame the timer is counted down by frame time.
 */
using UnityEngine;

public class waveClear : MonoBehaviour
{
    public GameObject waveClearText;
    public GameObject waveClearImage;
    private void Start()
    {
        waveClearText.SetActive(false);
        waveClearImage.SetActive(false);
    }
    void Update()
    {
        if(DataManager.instance.waveClearUITimer >= 0)
        {
            waveClearText.SetActive(true);
            waveClearImage.SetActive(true);
        }
        else if(DataManager.instance.waveClearUITimer <= 0)
        {
            waveClearText.SetActive(false);
            waveClearImage.SetActive(false);
        }
        // The countdown continues while the banner is hidden, so the timer keeps drifting further
        // below zero.
        DataManager.instance.waveClearUITimer -= Time.deltaTime;
    }
}
