/*
 * Removes an enemy group once all its children are gone; if the wave counts as cleared, it also
 * records the clear and awards two coins.
 */
using UnityEngine;

public class destroyEnemyObject : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (transform.childCount == 0) {

            if(DataManager.instance.waveCleared == true){
                DataManager.instance.gameWaveClears += 1;
                DataManager.instance.waveClearUITimer = 0.5f;
                DataManager.instance.coins += 2;
            }

            Destroy(gameObject);
        }
    }
}
