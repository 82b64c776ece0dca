/*
 * On Player contact, sets the shared time-slow flag and halves universalSpeed to 0.5, then
 * destroys the pickup.
 */
using UnityEngine;

public class TimeSlowPowerUp : MonoBehaviour
{
    void OnTriggerEnter2D (Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            DataManager.instance.timeSlow = true;
            DataManager.instance.universalSpeed = 0.5f;
            Destroy(transform.gameObject);
        }
    }
}
