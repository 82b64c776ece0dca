/*
 * On Player contact, turns on the shared rainbow mode flag and destroys the pickup.
 */
using UnityEngine;

public class rainbowPowerUpScript : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            DataManager.instance.rainbowMode = true;
            Destroy(transform.gameObject);
        }
    }
}
