/*
 * Tracks one enemy's health and reacts to each trigger contact: the player loses a life unless
 * shielded, matching-colour or rainbow shots lower enemyHP, and shots of the other colour are
 * absorbed without damage. Health is scaled by wave in Start and mirrored on HPSlider. A killing
 * shot adds 5 to the shared score, destroys both objects, and spawns circleBullets, a coin, a
 * possible second coin and, on a small roll, one pickup. Every damage value and flag is read from
 * DataManager.instance at the moment of contact.
 */
using UnityEngine;

public class ExplodingEnemyDestroy : MonoBehaviour
{   
    /// <summary>
    /// Chooses which colour of shot can damage this enemy: blue when true, pink when false; rainbow
    /// shots hurt either.
    /// </summary>
    public bool isBlue;

    /// <summary>
    /// Prefabs spawned on a kill: coin and circleBullets every time, the others by chance.
    /// </summary>
    public GameObject coin;
    public GameObject rainbowCoin;
    public GameObject HpPowerUP;
    public GameObject shieldPowerUp;
    public GameObject timeStopPowerUp;
    public GameObject coinMagnetpowerUp;
    public GameObject damagePowerUp;
    public GameObject circleBullets;

    /// <summary>
    /// Drops and circleBullets appear at this transform's position.
    /// </summary>
    public Transform spawntransform;

    /// <summary>
    /// Shows the remaining health; every change to enemyHP is copied here.
    /// </summary>
    public UnityEngine.UI.Slider HPSlider;

    /// <summary>
    /// Current health; Start overwrites the inspector value, and it is set to 0 only on the killing
    /// shot.
    /// </summary>
    public float enemyHP = 1;

    /// <summary>
    /// HP is fixed from the wave number read here when the enemy starts.
    /// </summary>
    void Start()
    {
        // Waves below 5 give 1 HP.
        if (DataManager.instance.waveNumber < 5)
        {
            enemyHP = 1;
        }
        else if (DataManager.instance.waveNumber >= 5)
        {
            // Adds 0.05 HP per wave from wave 5 on: wave 5 gives 1.25, wave 10 gives 1.5, wave 20
            // gives 2.
            enemyHP = 1 + (0.1F * DataManager.instance.waveNumber) / 2;
        }
        // Setting maxValue before value keeps the slider from clamping value to the old maximum,
        // which would cut 1.5 HP down to 1.
        HPSlider.maxValue = enemyHP;
        HPSlider.value = enemyHP;
    }

    /// <summary>
    /// Runs once per contact; the first tag match decides the outcome, so a tag handled above never
    /// reaches a later branch.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        // A killed enemy stays until the end of the frame; a second shot in the same step must not
        // kill it again, though contact still hurts the player.
        if (enemyHP <= 0 && col.gameObject.tag != "Player") return;
        // With the shield up a Player contact matches none of the branches below and does nothing;
        // the enemy survives player contact either way.
        if (col.gameObject.tag == "Player" && !DataManager.instance.shielded)
        {
            // At 1 HP the player object is hidden before the count drops to 0.
            if (DataManager.instance.playerHp == 1)
            {
                col.gameObject.SetActive(false);
                DataManager.instance.playerHp -= 1;
            }
            else
            {
                // Above 1 HP only the count falls; the player stays active.
                DataManager.instance.playerHp -= 1;
            }
        }
        else if (col.gameObject.tag == "PlayerProjectileRainbow")
        {
            // Rainbow shots deal the mean of the pink and blue damage: pink 1 and blue 0.5 give
            // 0.75, so a 1.5 HP enemy dies on the second hit.
            if ((enemyHP - (DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2) <= 0)
            {
                // Rolled once per kill so a single value picks at most one pickup from the ladder
                // below.
                float randomNum = Random.Range(0F, 100F);
                // Zeroing HP makes the guard at the top of the method skip any other shot that
                // touches the enemy before it is removed.
                enemyHP = 0;
                HPSlider.value = enemyHP;
                // Each kill adds 5 to the shared score, whatever the shot type.
                DataManager.instance.gameScore += 5;
                // The bullet is removed on a kill as well as on a surviving hit.
                Destroy(col.gameObject);
                // Destroy takes effect at the end of the frame, so the spawns below still run and
                // still read spawntransform.
                Destroy(transform.gameObject);
                // Each kill always leaves circleBullets and one coin.
                Instantiate(circleBullets, spawntransform.position, Quaternion.identity);
                Instantiate(coin, spawntransform.position, Quaternion.identity);

                //CoinDrops
                if (DataManager.instance.coinDrop >= Random.Range(0F, 100F))
                {
                    // coinDrop works as a percent chance of this second coin: 25 gives it on about
                    // one kill in four, and 100 or more gives it every time.
                    Instantiate(coin, spawntransform.position, Quaternion.identity);
                }
                // Each band below is 0.5 wide out of 0 to 100, about a 0.5% chance per pickup;
                // rolls of 3 or more, the usual case, drop nothing.
                if (randomNum < 0.5F)
                {
                    // Pickups are shifted up to 0.4 units sideways; the coins are not.
                    Instantiate(rainbowCoin, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1 && randomNum > 0.5F)
                {
                    // From here each further 0.5 band gives HP, shield, time stop, coin magnet,
                    // then damage.
                    Instantiate(HpPowerUP, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1.5 && randomNum > 1F)
                {
                    Instantiate(shieldPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2 && randomNum > 1.5F)
                {
                    Instantiate(timeStopPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2.5 && randomNum > 2F)
                {
                    Instantiate(coinMagnetpowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 3 && randomNum > 2.5F)
                {
                    Instantiate(damagePowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
            }
            else
            {
                // A surviving hit still uses up the bullet.
                Destroy(col.gameObject);
                // Same averaged damage as the kill test above, applied in full.
                enemyHP -= (DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2;
                HPSlider.value = enemyHP;
            }
        }
        else if (col.gameObject.tag == "MiniShipProjectileRainbow")
        {
            // Mini ship shots deal 40% of the player's damage for the same colour: pink 1 and blue
            // 1 average 1, times 0.4 is 0.4, so a 1.5 HP enemy falls on the fourth hit (1.1, 0.7,
            // 0.3, then below 0).
            if ((enemyHP - (DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2 * 0.4F) <= 0)
            {
                // The kill path matches the player rainbow branch: same score, spawns and drop
                // rolls.
                float randomNum = Random.Range(0F, 100F);
                enemyHP = 0;
                HPSlider.value = enemyHP;
                DataManager.instance.gameScore += 5;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                Instantiate(circleBullets, spawntransform.position, Quaternion.identity);
                Instantiate(coin, spawntransform.position, Quaternion.identity);

                //CoinDrops
                if (DataManager.instance.coinDrop >= Random.Range(0F,100F)) 
                {
                    // Same coinDrop percent roll as the other branches.
                    Instantiate(coin, spawntransform.position, Quaternion.identity);
                }
                if (randomNum < 0.5F)
                {
                    Instantiate(rainbowCoin, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1 && randomNum > 0.5F)
                {
                    Instantiate(HpPowerUP, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1.5 && randomNum > 1F)
                {
                    Instantiate(shieldPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2 && randomNum > 1.5F)
                {
                    Instantiate(timeStopPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2.5 && randomNum > 2F)
                {
                    Instantiate(coinMagnetpowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 3 && randomNum > 2.5F)
                {
                    Instantiate(damagePowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
            }
            else
            {
                Destroy(col.gameObject);
                // Division and multiplication run left to right, so this is the average first and
                // then 40% of it.
                enemyHP -= (DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2 * 0.4F;
                HPSlider.value = enemyHP;
            }
        }
        else if (isBlue && col.gameObject.tag == "PlayerProjectileBlue")
        {
            // A blue enemy takes the full blue damage from the player's blue shot; pink damage
            // plays no part.
            if ((enemyHP - DataManager.instance.playerBlueDamage) <= 0)
            {
                // Same kill path as the rainbow branches.
                float randomNum = Random.Range(0F, 100F);
                enemyHP = 0;
                HPSlider.value = enemyHP;
                DataManager.instance.gameScore += 5;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                Instantiate(circleBullets, spawntransform.position, Quaternion.identity);
                Instantiate(coin, spawntransform.position, Quaternion.identity);

                //CoinDrops
                if (DataManager.instance.coinDrop >= Random.Range(0F, 100F)) 
                {
                    Instantiate(coin, spawntransform.position, Quaternion.identity);
                }
                if (randomNum < 0.5F)
                {
                    Instantiate(rainbowCoin, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1 && randomNum > 0.5F)
                {
                    Instantiate(HpPowerUP, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1.5 && randomNum > 1F)
                {
                    Instantiate(shieldPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2 && randomNum > 1.5F)
                {
                    Instantiate(timeStopPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2.5 && randomNum > 2F)
                {
                    Instantiate(coinMagnetpowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 3 && randomNum > 2.5F)
                {
                    Instantiate(damagePowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
            }
            else
            {
                Destroy(col.gameObject);
                // Damage subtracts directly; with blue damage 0.5 a 1 HP enemy drops to 0.5 and
                // the next blue hit kills.
                enemyHP -= DataManager.instance.playerBlueDamage;
                HPSlider.value = enemyHP;
            }

        }
        else if (isBlue && col.gameObject.tag == "MiniShipProjectileBlue")
        {
            // Mini ship blue shots deal 40%: blue damage 1 gives 0.4, so a 1 HP enemy needs three
            // hits (0.6, 0.2, then below 0).
            if ((enemyHP - DataManager.instance.playerBlueDamage * 0.4F) <= 0)
            {
                // Same kill path and drop table as the branches above.
                float randomNum = Random.Range(0F, 100F);
                enemyHP = 0;
                HPSlider.value = enemyHP;
                DataManager.instance.gameScore += 5;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                Instantiate(circleBullets, spawntransform.position, Quaternion.identity);
                Instantiate(coin, spawntransform.position, Quaternion.identity);

                //CoinDrops
                if (DataManager.instance.coinDrop >= Random.Range(0F, 100F)) 
                {
                    Instantiate(coin, spawntransform.position, Quaternion.identity);
                }
                if (randomNum < 0.5F)
                {
                    Instantiate(rainbowCoin, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1 && randomNum > 0.5F)
                {
                    Instantiate(HpPowerUP, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1.5 && randomNum > 1F)
                {
                    Instantiate(shieldPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2 && randomNum > 1.5F)
                {
                    Instantiate(timeStopPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2.5 && randomNum > 2F)
                {
                    Instantiate(coinMagnetpowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 3 && randomNum > 2.5F)
                {
                    Instantiate(damagePowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
            }
            else
            {
                Destroy(col.gameObject);
                enemyHP -= DataManager.instance.playerBlueDamage * 0.4F;
                // The slider follows every hit, so the bar shrinks as HP falls.
                HPSlider.value = enemyHP;
            }
        }
        else if (!isBlue && col.gameObject.tag == "PlayerProjectilePink")
        {
            // Pink enemies mirror the blue branch, using playerPinkDamage for the player's pink
            // shots.
            if ((enemyHP - DataManager.instance.playerPinkDamage) <= 0)
            {
                float randomNum = Random.Range(0F, 100F);
                enemyHP = 0;
                HPSlider.value = enemyHP;
                DataManager.instance.gameScore += 5;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                Instantiate(circleBullets, spawntransform.position, Quaternion.identity);
                Instantiate(coin, spawntransform.position, Quaternion.identity);

                //CoinDrops
                if (DataManager.instance.coinDrop >= Random.Range(0F, 100F)) 
                {
                    Instantiate(coin, spawntransform.position, Quaternion.identity);
                }
                if (randomNum < 0.5F)
                {
                    Instantiate(rainbowCoin, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1 && randomNum > 0.5F)
                {
                    Instantiate(HpPowerUP, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1.5 && randomNum > 1F)
                {
                    Instantiate(shieldPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2 && randomNum > 1.5F)
                {
                    Instantiate(timeStopPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2.5 && randomNum > 2F)
                {
                    Instantiate(coinMagnetpowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 3 && randomNum > 2.5F)
                {
                    Instantiate(damagePowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
            }
            else
            {
                Destroy(col.gameObject);
                // Full pink damage on a surviving hit.
                enemyHP -= DataManager.instance.playerPinkDamage;
                HPSlider.value = enemyHP;
            }
        }
        else if (!isBlue && col.gameObject.tag == "MiniShipProjectilePink")
        {
            // Pink mini ship shots deal 40% of pink damage, as in the blue mini ship branch.
            if ((enemyHP - DataManager.instance.playerPinkDamage * 0.4F) <= 0)
            {
                float randomNum = Random.Range(0F, 100F);
                enemyHP = 0;
                HPSlider.value = enemyHP;
                DataManager.instance.gameScore += 5;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                Instantiate(circleBullets, spawntransform.position, Quaternion.identity);
                Instantiate(coin, spawntransform.position, Quaternion.identity);

                //CoinDrops
                if (DataManager.instance.coinDrop >= Random.Range(0F, 100F)) 
                {
                    Instantiate(coin, spawntransform.position, Quaternion.identity);
                }
                if (randomNum < 0.5F)
                {
                    Instantiate(rainbowCoin, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1 && randomNum > 0.5F)
                {
                    Instantiate(HpPowerUP, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 1.5 && randomNum > 1F)
                {
                    Instantiate(shieldPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2 && randomNum > 1.5F)
                {
                    Instantiate(timeStopPowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 2.5 && randomNum > 2F)
                {
                    Instantiate(coinMagnetpowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
                else if (randomNum < 3 && randomNum > 2.5F)
                {
                    Instantiate(damagePowerUp, spawntransform.position + new Vector3(Random.Range(-0.4F, 0.4F), 0, 0), Quaternion.identity);
                }
            }
            else
            {
                Destroy(col.gameObject);
                // Same 0.4 factor as the kill test, so the test and the update agree.
                enemyHP -= DataManager.instance.playerPinkDamage * 0.4F;
                HPSlider.value = enemyHP;
            }
        }
        else
        {
            // Shots of the other colour are destroyed on contact without touching enemyHP; any
            // other tag, including Player while shielded, reaches here and is ignored.
            if (isBlue && col.gameObject.tag == "PlayerProjectilePink")
            {
                Destroy(col.gameObject);
            }
            else if (!isBlue && col.gameObject.tag == "PlayerProjectileBlue")
            {
                // A pink enemy discards player blue shots the same way.
                Destroy(col.gameObject);
            }
            else if (isBlue && col.gameObject.tag == "MiniShipProjectilePink")
            {
                Destroy(col.gameObject);
            }
            else if (!isBlue && col.gameObject.tag == "MiniShipProjectileBlue")
            {
                Destroy(col.gameObject);
            }
        }
    }
}
