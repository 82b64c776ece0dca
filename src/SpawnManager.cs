/*
 * Drives waves by spawning something new whenever no object tagged "Enemy" remains. On wave
 * numbers that are nonzero multiples of 15, it spawns one of four bosses instead and pauses normal
 * spawning until the boss object and all enemies are gone. Each normal wave increments the shared
 * waveNumber and spawns either a rare chest or an enemy chosen by a random float, then rolls a new
 * float for the next wave.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    public Transform spawntransform;
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject enemy5;
    public GameObject explodingEnemy1;
    public GameObject boss1;
    public GameObject boss1Blue;
    public GameObject boss2;
    public GameObject boss2Pink;
    public GameObject chest;
    private GameObject boss;
    /// <summary>
    /// Set when a boss spawns. It blocks both spawn branches until the last branch finds the boss
    /// destroyed and no enemies left.
    /// </summary>
    private bool BossTimePause;
    /// <summary>
    /// Each whole-number band from 0 to 5 selects enemy1 through enemy5, and the half band from 5
    /// to 5.5 selects explodingEnemy1. The exploding enemy is therefore half as likely as each of
    /// the others.
    /// </summary>
    private float enemyNumber;
    private float bossRand;
    // Start is called before the first frame update
    void Start()
    {
        // Rolled before the first wave so that wave already has an enemy choice.
        enemyNumber = Random.Range(0f,5.5f);
        BossTimePause = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Example: at wave 15 with the field clear, a boss spawns and the wave becomes 16, so this
        // test does not fire again until wave 30.
        if (DataManager.instance.waveNumber % 15 == 0 && GameObject.FindWithTag("Enemy") == null && BossTimePause == false && DataManager.instance.waveNumber != 0)
        {
            // Four roughly equal bands: up to 1 gives boss1, up to 2 gives boss2, up to 3 gives
            // boss2Pink, and above 3 gives boss1Blue.
            bossRand = Random.Range(0f, 4f);
            if(bossRand <= 1)
            {
                DataManager.instance.waveNumber = DataManager.instance.waveNumber + 1;
                boss = Instantiate(boss1, spawntransform.position, Quaternion.identity);
                enemyNumber = Random.Range(0f, 5.5f);
                BossTimePause = true;
            } else if (bossRand > 1 && bossRand <= 2)
            {
                DataManager.instance.waveNumber = DataManager.instance.waveNumber + 1;
                boss = Instantiate(boss2, spawntransform.position, Quaternion.identity);
                enemyNumber = Random.Range(0f, 5.5f);
                BossTimePause = true;
            } else if (bossRand > 2f && bossRand <= 3)
            {
                DataManager.instance.waveNumber = DataManager.instance.waveNumber + 1;
                boss = Instantiate(boss2Pink, spawntransform.position, Quaternion.identity);
                enemyNumber = Random.Range(0f, 5.5f);
                BossTimePause = true;
            } else
            {
                DataManager.instance.waveNumber = DataManager.instance.waveNumber + 1;
                boss = Instantiate(boss1Blue, spawntransform.position, Quaternion.identity);
                enemyNumber = Random.Range(0f, 5.5f);
                BossTimePause = true;
            }
        }
        else if(GameObject.FindWithTag("Enemy") == null && DataManager.instance.waveNumber != 15 && BossTimePause == false)
        {
            // The wave counter advances even when a chest appears in place of an enemy.
            DataManager.instance.waveNumber = DataManager.instance.waveNumber + 1;
            // About a 1 in 250 chance per wave. The enemy float is still rolled again below.
            if (Random.Range(0f, 250f) < 1f)
            {
                Instantiate(chest, spawntransform.position, Quaternion.identity);
            }
            else if (enemyNumber >= 0f && enemyNumber < 1f)
            {
                Instantiate(enemy1, spawntransform.position, Quaternion.identity);
            }
            else if (enemyNumber >= 1f && enemyNumber < 2f)
            {
                Instantiate(enemy2, spawntransform.position, Quaternion.identity);
            }
            else if (enemyNumber >= 2f && enemyNumber < 3f)
            {
                Instantiate(enemy3, spawntransform.position, Quaternion.identity);
            }
            else if (enemyNumber >= 3f && enemyNumber < 4f)
            {
                Instantiate(enemy4, spawntransform.position, Quaternion.identity);
            }
            else if (enemyNumber >= 4f && enemyNumber < 5f)
            {
                Instantiate(enemy5, spawntransform.position, Quaternion.identity);
            }
            else if (enemyNumber >= 5f && enemyNumber < 5.5f)
            {
                Instantiate(explodingEnemy1, spawntransform.position, Quaternion.identity);
            }
            // A new float is rolled for the next normal wave, whichever prefab was chosen this
            // time.
            enemyNumber = Random.Range(0f, 5.5f);
        } else if (boss == null && GameObject.FindWithTag("Enemy") == null)
        {
            // Once the destroyed boss compares equal to null and no enemy is left, the pause lifts
            // and normal waves resume.
            BossTimePause = false; 
        }
    }
}
