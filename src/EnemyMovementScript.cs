using UnityEngine;
/// <summary>
/// Moves an enemy straight down at the shared enemy speed.
/// </summary>
public class EnemyMovementScript : MonoBehaviour
{
 private Rigidbody2D rg2b;
 public float speed;
 void Start()
 {
  rg2b = GetComponent<Rigidbody2D>();
 }
 void Update()
 {
  // Uses DataManager.enemySpeed, not this component's speed field, scaled by universalSpeed every
  // frame.
  rg2b.velocity = Vector3.down * DataManager.instance.enemySpeed*DataManager.instance.universalSpeed;
 }
}
