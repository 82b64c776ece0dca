/*
 * Shows the "video" ad when the player object goes inactive on every fifth game played. Games 5,
 * 10 and 15 show it, while 0 and 7 do not.
 */
using UnityEngine.Advertisements;
using UnityEngine;

public class ShowAd : MonoBehaviour
{
    private bool isActiveplayer = true;
    public GameObject player;
    void Start()
    {
        isActiveplayer = true;
        
    }

    void Update()
    {
       if(player.activeSelf == false && isActiveplayer == true)
        {
            if(DataManager.instance.numberOfGamesPlayed != 0 && DataManager.instance.numberOfGamesPlayed % 5 == 0)
            {
                // The flag is cleared before the readiness check, so an ad that is not ready is
                // not tried again.
                isActiveplayer = false;
                if (Advertisement.IsReady("video"))
                {
                    Advertisement.Show("video");
                }
            }
           
        }
    }
}
