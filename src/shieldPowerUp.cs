/*
 * On Player contact, turns on the shared shielded flag and destroys the pickup.
 */
using UnityEngine;

public class shieldPowerUp : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            DataManager.instance.shielded = true;
            Destroy(transform.gameObject);
        }
    }
}
