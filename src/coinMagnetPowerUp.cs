/*
 * On Player contact, turns on the shared coin magnet flag and destroys the pickup.
 */
using UnityEngine;

public class coinMagnetPowerUp : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            DataManager.instance.coinMagnet = true;
            Destroy(transform.gameObject);
        }
    }
}
