/*
 * Destroys anything leaving the play area; an exiting enemy resets waveCleared and counts one
 * missed wave, then a one-second timer stops further exits from adding misses.
 */
using UnityEngine;
public class ExitGameAreaScript : MonoBehaviour {
 float timer;
 bool pass = true;
 private void Update()
 {
  if (timer > 0)
  {
   timer -= Time.deltaTime;
   pass = false;
  }
  else if (timer <= 0)
  {
   pass = true;
  }
 }
 private void OnTriggerExit2D(Collider2D col)
 {
  if (col.gameObject.tag == "Enemy" && pass)
  {
   DataManager.instance.waveCleared = false;
   DataManager.instance.gameWaveMissed += 1;
   timer = 1f;
   pass = false;
  }
  Destroy(col.gameObject);
 }
}
