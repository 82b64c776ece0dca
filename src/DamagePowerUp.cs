/*
 * When a Player-tagged collider touches this pickup, it multiplies both shared damage values by
 * 1.2 and destroys the pickup, so repeated pickups compound (10 becomes 12, then 14.4).
 */
using UnityEngine;

public class DamagePowerUp : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            DataManager.instance.playerPinkDamage = DataManager.instance.playerPinkDamage * 1.2f;
            DataManager.instance.playerBlueDamage = DataManager.instance.playerBlueDamage * 1.2f;
            Destroy(this.transform.gameObject);
        }
    }
}
