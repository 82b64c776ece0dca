/*
 * Each frame sets the bullet's velocity straight down at speed times DataManager's universalSpeed.
 */
using UnityEngine;
public class EnemyBulletMovement : MonoBehaviour {
 private Rigidbody2D rb2d;
 public float speed;
 void Start()
 {
  rb2d = GetComponent<Rigidbody2D>();
 }
 void Update()
 {
  rb2d.velocity = Vector3.down * speed*DataManager.instance.universalSpeed;
 }
}
