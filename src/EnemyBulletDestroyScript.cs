/*
 * Costs the unshielded player one HP when a bullet touches it, deactivating the player at its last
 * HP; the bullet is destroyed only then, so a shield leaves it flying.
 */
using UnityEngine;
public class EnemyBulletDestroyScript : MonoBehaviour {
 private void OnTriggerEnter2D(Collider2D col)
 {
  if (col.gameObject.tag == "Player")
  {
   if (DataManager.instance.shielded == false)
   {
    if (DataManager.instance.playerHp == 1)
    {
     col.gameObject.SetActive(false);
     DataManager.instance.playerHp -= 1;
    }
    else
    {
     DataManager.instance.playerHp -= 1;
    }
    Destroy(transform.gameObject);
   }
  }
 }
}
