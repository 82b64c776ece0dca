/*
 * Adds 0.125 to enemySpeed once on each wave that is a multiple of five; speedUp latches until the
 * wave changes, so 3.0 becomes 3.125 at wave 5.
 */
using UnityEngine;

public class enemySpeed : MonoBehaviour
{
    bool speedUp;
    // Update is called once per frame
    void Update()
    {
        if(DataManager.instance.waveNumber % 5 == 0 && speedUp == false && DataManager.instance.waveNumber != 0)
        {
            speedUp = true;
            DataManager.instance.enemySpeed += 0.125f;
        }
        else if(DataManager.instance.waveNumber % 5 != 0)
        {
            speedUp = false;
        }
    }
}
