/*
 * Each frame drives the enemy straight down at DataManager.instance.enemySpeed scaled by
 * universalSpeed, so both shared values apply to every enemy.
 */
using UnityEngine;
public class EnemyMovementScript : MonoBehaviour
{
 private Rigidbody2D rb2d;
 public float speed;
 void Start()
 {
  rb2d = GetComponent<Rigidbody2D>();
 }
 void Update()
 {
  rb2d.velocity = Vector3.down * DataManager.instance.enemySpeed*DataManager.instance.universalSpeed;
 }
}
