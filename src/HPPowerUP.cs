/*
 * On Player contact, adds one shared HP only while HP is 3 or less, so pickups cap HP at 4. The
 * pickup is destroyed either way.
 */
using UnityEngine;

public class HPPowerUP : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            if (DataManager.instance.playerHp <= 3)
            {
                DataManager.instance.playerHp++;
            }
            Destroy(transform.gameObject);
        }
    
    }
}
