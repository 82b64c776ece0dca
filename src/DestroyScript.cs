/*
 * Gives an enemy hit points, applies damage from colour-matched projectiles, hurts the player on
 * contact and rewards a kill. Start scales HP with DataManager.instance.waveNumber and shows it on
 * HPSlider. OnTriggerEnter2D then sorts each collider by tag. Rainbow projectiles hurt either
 * colour of enemy, blue and pink ones hurt only an enemy whose isBlue matches and are otherwise
 * just removed, and mini-ship projectiles deal 0.4 of the player's damage. A killing hit adds
 * score, destroys both objects, and spawns coins, a possible power-up and a coloured explosion.
 * Damage, player HP, shield, score and wave flags are read from and written to the DataManager
 * singleton.
 */
using UnityEngine;
using UnityEngine.UI;
public class DestroyScript : MonoBehaviour
{
   
   
    /// <summary>
    /// Current hit points; the inspector value is replaced in Start, and the dead-enemy guard in
    /// OnTriggerEnter2D relies on it reaching 0 or below once the enemy is killed.
    /// </summary>
    public float enemyHP = 1f ;
    /// <summary>
    /// Picks the enemy's colour: true means blue projectiles damage it and pink ones are absorbed,
    /// false the reverse; it also picks which explosion prefab a kill spawns.
    /// </summary>
    public bool isBlue;
    /// <summary>
    /// Spawned once on every kill at spawntransform, and a second time, shifted sideways, when the
    /// coinDrop roll succeeds.
    /// </summary>
    public GameObject coin;
    /// <summary>
    /// This prefab and the five power-up prefabs below form the rare drop table; a single roll per
    /// kill spawns at most one of them.
    /// </summary>
    public GameObject rainbowCoin;
    public GameObject HpPowerUP;
    public GameObject shieldPowerUp;
    public GameObject timeStopPowerUp;
    public GameObject coinMagnetpowerUp;
    public GameObject damagePowerUp;
    /// <summary>
    /// Origin for every drop and explosion spawned on a kill; drops after the first coin get a
    /// random x offset between -0.4 and 0.4.
    /// </summary>
    public Transform spawntransform;
    /// <summary>
    /// Health bar; its value is rewritten after every change to enemyHP, so it stays between 0 and
    /// the HP set in Start.
    /// </summary>
    public Slider HPSlider;
    /// <summary>
    /// Explosion prefabs for a pink or blue enemy; both are placed 0.5 units lower on z than
    /// spawntransform.
    /// </summary>
    public GameObject blueExplision;
    public GameObject pinkExplosion;
    void Start()
    {
       

      // HP grows by 0.35 per wave because 0.7f * waveNumber is already a float before the
      // division: wave 4 gives 1 + 2.8 / 2 = 2.4, and wave 0 gives 1.
      enemyHP = 1f + 0.7f* DataManager.instance.waveNumber/2;
        // maxValue is set before value so the slider does not clamp the starting HP to an older,
        // smaller maximum.
        HPSlider.maxValue = enemyHP;
        HPSlider.value = enemyHP;

        
    }



    

    private void OnTriggerEnter2D(Collider2D col)
    {

        

         // Any of the six player or mini-ship projectile tags marks the wave as cleared on
         // contact, whether or not the hit kills; this runs before the dead-enemy guard, so it
         // also fires for hits on an enemy already at 0 HP.
         if (col.gameObject.tag == "PlayerProjectileRainbow" || col.gameObject.tag == "MiniShipProjectileRainbow" || col.gameObject.tag == "PlayerProjectileBlue" || col.gameObject.tag == "MiniShipProjectileBlue" || col.gameObject.tag == "PlayerProjectilePink" || col.gameObject.tag == "MiniShipProjectilePink")
        {
            DataManager.instance.waveCleared = true;

           
            
            

        }

        
            

        // Touching the player costs one HP unless DataManager.instance.shielded is set; the enemy
        // takes no damage and is not removed by this contact.
        if (col.gameObject.tag == "Player")
        {
            if (DataManager.instance.shielded == false)
            {
                // At exactly 1 HP the player object is deactivated as well as brought to 0; at any
                // other value the HP is only decremented.
                if (DataManager.instance.playerHp == 1)
                {
                    col.gameObject.SetActive(false);
                    DataManager.instance.playerHp -= 1;
                }
                else
                {
                    DataManager.instance.playerHp -= 1;
                }
            }
        }

       
        // A killed enemy stays until the end of the frame; a second shot in the same step must not
        // kill it again.
        if (enemyHP <= 0) return;

         // A player rainbow shot deals the mean of the pink and blue damage values to an enemy of
         // either colour; for example pink 2 and blue 3 deal 2.5.
         if (col.gameObject.tag == "PlayerProjectileRainbow")
        {
            // The kill test subtracts before committing, so a killing hit sets HP to exactly 0
            // instead of leaving a negative value on the slider.
            if (enemyHP - ((DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2f) <= 0)
            {
                // One roll from 0 to 100 picks at most one rare drop below.
                float randomNum = Random.Range(0f, 100f);

                enemyHP = 0f;
                HPSlider.value = enemyHP;
               
                // Each kill is worth 5 points, whatever the damage source or wave.
                DataManager.instance.gameScore += 5f;
             Destroy(col.gameObject);
                // Destroy only queues removal until the end of the frame, so the Instantiate calls
                // that follow can still read spawntransform.
                Destroy(transform.gameObject);
                // This first coin sits exactly on spawntransform; later drops are offset sideways
                // so they do not stack on it.
                Instantiate(coin, spawntransform.position, Quaternion.identity);

                // coinDrop works as a percentage: with coinDrop 30, a roll from 0 to 100 is at or
                // below it about 30% of the time, giving a second coin.
                if (DataManager.instance.coinDrop >= Random.Range(0f, 100f))
                    Instantiate(coin, spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);

                // Each band is half a unit wide on the 0 to 100 roll, so each of the six rare
                // drops has about a 0.5% chance and a kill yields one about 3% of the time; rolls
                // of 3 or more drop nothing.
                if (randomNum < 0.5f)
                {
                    Instantiate(rainbowCoin,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0f, 0f),
                        Quaternion.identity);
                }
                else if (randomNum < 1f && randomNum > 0.5f)
                {

                    Instantiate(HpPowerUP,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);
                }
                else if (randomNum < 1.5f && randomNum > 1f)
                {

                    Instantiate(shieldPowerUp,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);
                }
                else if (randomNum < 2f && randomNum > 1.5f)
                {

                    Instantiate(timeStopPowerUp,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);

                }
                else if (randomNum < 2.5f && randomNum > 2f)
                {

                    Instantiate(coinMagnetpowerUp,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);
                }
                else if (randomNum < 3f && randomNum > 2.5f)
                {
                    Instantiate(damagePowerUp,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);
                }
                // The explosion colour follows the enemy's own colour, not the projectile's, since
                // a rainbow shot can kill either kind.
                if (isBlue == false)
                {
                    
                    Instantiate(pinkExplosion, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);

                }
                else
                {
                  
                    Instantiate(blueExplision, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);
                }

                }
            else
            {
                // The projectile is consumed on a non-lethal hit as well as a lethal one, and the
                // HP left is above 0 because the kill test above failed.
                Destroy(col.gameObject);
                enemyHP -=((DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage)/2f) ;
                HPSlider.value = enemyHP;
              

            }
            }


         // Mini-ship shots deal 0.4 of the matching player damage. This if heads an else-if chain,
         // so the colour checks below run for every tag other than this one, including a player
         // rainbow shot, which matches none of them.
         if (col.gameObject.tag == "MiniShipProjectileRainbow")
        {
            // With pink 2 and blue 3, a mini-ship rainbow shot deals 2.5 * 0.4 = 1, so a wave-4
            // enemy with 2.4 HP drops to 1.4, then 0.4, and dies on the third hit.
            if (enemyHP - (((DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2f) * 0.4f)<= 0)
            {
                float randomNum = Random.Range(0f, 100f);
                enemyHP = 0f;
                HPSlider.value = enemyHP;
               
                DataManager.instance.gameScore += 5f;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                Instantiate(coin, spawntransform.position, Quaternion.identity);

                if (DataManager.instance.coinDrop >= Random.Range(0f, 100f))
                    Instantiate(coin, spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);

                if (randomNum < 0.5f)
                {
                    Instantiate(rainbowCoin,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0f, 0f),
                        Quaternion.identity);
                }
                else if (randomNum < 1f && randomNum > 0.5f)
                {

                    Instantiate(HpPowerUP,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);
                }
                else if (randomNum < 1.5f && randomNum > 1f)
                {

                    Instantiate(shieldPowerUp,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);
                }
                else if (randomNum < 2f && randomNum > 1.5f)
                {

                    Instantiate(timeStopPowerUp,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);

                }
                else if (randomNum < 2.5f && randomNum > 2f)
                {

                    Instantiate(coinMagnetpowerUp,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);
                }
                else if (randomNum < 3f && randomNum > 2.5f)
                {
                    Instantiate(damagePowerUp,
                        spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                        Quaternion.identity);
                }
                if (isBlue == false)
                {
                    
                    Instantiate(pinkExplosion, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);

                }
                else
                {
                  
                    Instantiate(blueExplision, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);
                }

            }
            else
            {
                Destroy(col.gameObject);
                // Uses the same damage formula as the kill test above; the two must change
                // together or a hit could leave HP at or below 0 without running the kill branch.
                enemyHP -= (((DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2f)*0.4f) ;
                HPSlider.value = enemyHP;
                

            }
        }






        
        else if (isBlue == true)
        {
           
            // Blue enemy: only blue shots do damage here; pink ones are removed without damage at
            // the end of the method.
            if (col.gameObject.tag == "PlayerProjectileBlue")
            {
                // A player blue shot deals the full playerBlueDamage; with damage 1, a 2.4 HP
                // enemy survives at 1.4 and 0.4 and dies on the third shot.
                if (enemyHP - DataManager.instance.playerBlueDamage <= 0)
                {
                    float randomNum = Random.Range(0f, 100f);

                    
                    enemyHP = 0f;
                    HPSlider.value = enemyHP;
                    
                    DataManager.instance.gameScore += 5f;
                    Destroy(col.gameObject);
                    Destroy(transform.gameObject);
                    Instantiate(coin, spawntransform.position, Quaternion.identity);

                    if (DataManager.instance.coinDrop >= Random.Range(0f, 100f))
                        Instantiate(coin, spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);

                    if (randomNum < 0.5f)
                    {
                        Instantiate(rainbowCoin,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0f, 0f),
                            Quaternion.identity);
                    }
                    else if (randomNum < 1f && randomNum > 0.5f)
                    {

                        Instantiate(HpPowerUP,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 1.5f && randomNum > 1f)
                    {

                        Instantiate(shieldPowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 2f && randomNum > 1.5f)
                    {

                        Instantiate(timeStopPowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);

                    }
                    else if (randomNum < 2.5f && randomNum > 2f)
                    {

                        Instantiate(coinMagnetpowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 3f && randomNum > 2.5f)
                    {
                        Instantiate(damagePowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    // Inside the blue branch isBlue is true, so this kill spawns blueExplision.
                    if (isBlue == false)
                    {
                       
                        Instantiate(pinkExplosion, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);

                    }
                    else
                    {
                       
                        Instantiate(blueExplision, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);
                    }

                }
                else
                {
                   
                    Destroy(col.gameObject);
                    enemyHP -= DataManager.instance.playerBlueDamage;
                    HPSlider.value = enemyHP;
                 

                }
            }
            // Mini-ship blue shots use the same 0.4 scale as the rainbow ones, so playerBlueDamage
            // 2 deals 0.8 per hit.
            if (col.gameObject.tag == "MiniShipProjectileBlue")
            {
                if (enemyHP - (DataManager.instance.playerBlueDamage * 0.4f) <= 0)
                {
                    float randomNum = Random.Range(0f, 100f);

                    
                    enemyHP = 0f;
                    HPSlider.value = enemyHP;
                   
                    DataManager.instance.gameScore += 5f;
                    Destroy(col.gameObject);
                    Destroy(transform.gameObject);
                    Instantiate(coin, spawntransform.position, Quaternion.identity);

                    if (DataManager.instance.coinDrop >= Random.Range(0f, 100f))
                        Instantiate(coin, spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);

                    if (randomNum < 0.5f)
                    {
                        Instantiate(rainbowCoin,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0f, 0f),
                            Quaternion.identity);
                    }
                    else if (randomNum < 1f && randomNum > 0.5f)
                    {

                        Instantiate(HpPowerUP,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 1.5f && randomNum > 1f)
                    {

                        Instantiate(shieldPowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 2f && randomNum > 1.5f)
                    {

                        Instantiate(timeStopPowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);

                    }
                    else if (randomNum < 2.5f && randomNum > 2f)
                    {

                        Instantiate(coinMagnetpowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 3f && randomNum > 2.5f)
                    {
                        Instantiate(damagePowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    if (isBlue == false)
                    {
                        
                        Instantiate(pinkExplosion, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);

                    }
                    else
                    {
                       
                        Instantiate(blueExplision, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);
                    }

                }
                else
                {
                    
                    Destroy(col.gameObject);
                    enemyHP -= (DataManager.instance.playerBlueDamage * 0.4f) ;
                    HPSlider.value = enemyHP;
                    

                }
            }
        }
        else if (isBlue == false)
        {
            
            // Pink enemy: mirrors the blue branch with playerPinkDamage, full for player shots and
            // 0.4 times that for mini-ship shots.
            if (col.gameObject.tag == "PlayerProjectilePink")
            {
                if (enemyHP - DataManager.instance.playerPinkDamage <= 0)
                {
                    float randomNum = Random.Range(0f, 100f);

                
                    enemyHP = 0f;
                    HPSlider.value = enemyHP;
                   
                    DataManager.instance.gameScore += 5f;
                    Destroy(col.gameObject);
                    Destroy(transform.gameObject);
                    Instantiate(coin, spawntransform.position, Quaternion.identity);

                    if (DataManager.instance.coinDrop >= Random.Range(0f, 100f))
                        Instantiate(coin, spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);

                    if (randomNum < 0.5f)
                    {
                        Instantiate(rainbowCoin,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0f, 0f),
                            Quaternion.identity);
                    }
                    else if (randomNum < 1f && randomNum > 0.5f)
                    {

                        Instantiate(HpPowerUP,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 1.5f && randomNum > 1f)
                    {

                        Instantiate(shieldPowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 2f && randomNum > 1.5f)
                    {

                        Instantiate(timeStopPowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);

                    }
                    else if (randomNum < 2.5f && randomNum > 2f)
                    {

                        Instantiate(coinMagnetpowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 3f && randomNum > 2.5f)
                    {
                        Instantiate(damagePowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    // isBlue is false in this branch, so this kill spawns pinkExplosion.
                    if (isBlue == false)
                    {
                      
                        Instantiate(pinkExplosion, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);

                    }
                    else
                    {
                       
                        Instantiate(blueExplision, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);
                    }

                }
                else
                {
                   
                    Destroy(col.gameObject);
                    enemyHP -= DataManager.instance.playerPinkDamage;
                    HPSlider.value = enemyHP;
                 

                }
            }
            if (col.gameObject.tag == "MiniShipProjectilePink")
            {
                // For example playerPinkDamage 3 gives 1.2 per mini-ship hit, so a wave-0 enemy
                // with 1 HP dies on the first one.
                if (enemyHP - (DataManager.instance.playerPinkDamage * 0.4f) <= 0)
                {
                    float randomNum = Random.Range(0f, 100f);

                  
                    enemyHP = 0f;
                    HPSlider.value = enemyHP;
                 
                    DataManager.instance.gameScore += 5f;
                    Destroy(col.gameObject);
                    Destroy(transform.gameObject);
                    Instantiate(coin, spawntransform.position, Quaternion.identity);

                    if (DataManager.instance.coinDrop >= Random.Range(0f, 100f))
                        Instantiate(coin, spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);

                    if (randomNum < 0.5f)
                    {
                        Instantiate(rainbowCoin,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0f, 0f),
                            Quaternion.identity);
                    }
                    else if (randomNum < 1f && randomNum > 0.5f)
                    {

                        Instantiate(HpPowerUP,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 1.5f && randomNum > 1f)
                    {

                        Instantiate(shieldPowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 2f && randomNum > 1.5f)
                    {

                        Instantiate(timeStopPowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);

                    }
                    else if (randomNum < 2.5f && randomNum > 2f)
                    {

                        Instantiate(coinMagnetpowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    else if (randomNum < 3f && randomNum > 2.5f)
                    {
                        Instantiate(damagePowerUp,
                            spawntransform.position + new Vector3(Random.Range(-0.4f, 0.4f), 0, 0),
                            Quaternion.identity);
                    }
                    if (isBlue == false)
                    {
                      
                        Instantiate(pinkExplosion, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);

                    }
                    else
                    {
                       
                        Instantiate(blueExplision, spawntransform.position - new Vector3(0, 0, 0.5f), Quaternion.identity);
                    }

                }
                else
                {
             
                    Destroy(col.gameObject);
                    enemyHP -= (DataManager.instance.playerPinkDamage * 0.4f) ;
                    HPSlider.value = enemyHP;

                }
            }
        }


        



        // Projectiles of the other colour are absorbed: destroyed with no damage, score or HP
        // change. This runs after the damage blocks and only while the enemy was still alive,
        // since the guard above returns earlier for a dead one.
        if (isBlue == true)
        {
            if(col.gameObject.tag == "PlayerProjectilePink")
            {
                Destroy(col.gameObject);
            }
            
            if (col.gameObject.tag == "MiniShipProjectilePink")
            {
                Destroy(col.gameObject);
            }
            
        }
        else if (isBlue == false)
        {
            // A pink enemy absorbs blue player and mini-ship shots in the same way.
            if (col.gameObject.tag == "PlayerProjectileBlue")
            {
                Destroy(col.gameObject);
            }
            
            if (col.gameObject.tag == "MiniShipProjectileBlue")
            {
                Destroy(col.gameObject);
            }
        }




    }
}
