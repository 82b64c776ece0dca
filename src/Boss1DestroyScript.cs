/*
 * Tracks the boss's own hit points together with the enemyHP of four attached gun parts, shows
 * their sum on a slider, and runs the death sequence once that sum reaches zero. Update refreshes
 * the slider and checks for death on each frame, then DamageIndicator fades the sprite briefly
 * whenever bossHP has dropped. OnTriggerEnter2D is where bossHP falls. The body takes damage only
 * after all four gun objects are gone, and only from shots of its own colour or rainbow shots.
 * Every player or mini-ship projectile that touches it is destroyed, and contact with the player
 * costs one playerHp.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss1DestroyScript : MonoBehaviour
{
    private Boss1ShootingScript shootingScript;
    private PolygonCollider2D polColl;
    public GameObject leftGun, rightGun, leftGunback, rightGunBack;
    /// <summary>
    /// These are the BossDestroyPartScript components on each gun. Their enemyHP is read every
    /// frame, so the slider and the death check count the guns as part of the boss's health.
    /// </summary>
    private BossDestroyPartScript part1Hp, part2Hp, part3Hp, part4Hp;

    public GameObject coin;
    public GameObject blueBossExplosion;
    public GameObject pinkBossExplosion;
    public bool isBlue;
    public float bossHP;
    public Slider HPSlider;
    /// <summary>
    /// Holds the last bossHP that DamageIndicator saw; a difference from bossHP marks a fresh hit.
    /// </summary>
    private float hp;

    private SpriteRenderer spriteRenderer;
    float timer;
    /// <summary>
    /// Seconds the object stays alive, invisible and without a collider, after the death sequence
    /// starts.
    /// </summary>
    float deadTimer = 4f;
    /// <summary>
    /// Guards the death sequence so the explosion, the coins and the disabling happen on a single
    /// frame.
    /// </summary>
    bool firstPass = true;


    void Start()
    {
        shootingScript = GetComponent<Boss1ShootingScript>();
        polColl = GetComponent<PolygonCollider2D>();

        part1Hp = leftGun.GetComponent<BossDestroyPartScript>();
        part2Hp = rightGun.GetComponent<BossDestroyPartScript>();
        part3Hp = leftGunback.GetComponent<BossDestroyPartScript>();
        part4Hp = rightGunBack.GetComponent<BossDestroyPartScript>();

        // Replaces any inspector value with an amount scaled by the wave. Wave 0 gives 3*150/5*1.2
        // = 108 and wave 10 gives 3*200/5*1.2 = 144, so each wave adds 3.6.
        bossHP = 3 * (150 + 5 * DataManager.instance.waveNumber)/5 * 1.2f;
        // The slider range covers the body plus all four parts, so the bar starts full and empties
        // as either the guns or the body lose health.
        HPSlider.maxValue = bossHP + part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP + part4Hp.enemyHP;
        HPSlider.value = bossHP + part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP + part4Hp.enemyHP;
        // Seeds DamageIndicator's comparison so the starting value does not count as a hit.
        hp = bossHP;

        spriteRenderer = GetComponent<SpriteRenderer>();
        timer = 0.2f;
    }
    // Update is called once per frame
    void Update()
    {
        HPSlider.value = bossHP + part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP + part4Hp.enemyHP;
        timer -= Time.deltaTime;

        // Death is judged on the combined total of body and guns, not on bossHP alone.
        if (bossHP + part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP + part4Hp.enemyHP <= 0)
        {
            if (firstPass)
            {
                if (isBlue == true)
                {
                    Instantiate(blueBossExplosion, transform.position, Quaternion.identity);
                }
                else
                {
                    Instantiate(pinkBossExplosion, transform.position, Quaternion.identity);
                }
                // The body stops firing, vanishes and stops taking hits, but the object stays
                // until deadTimer runs out.
                shootingScript.enabled = false;
                spriteRenderer.enabled = false;
                polColl.enabled = false;
                // Drops six coins, each offset at random by up to half a unit on each axis from
                // the boss.
                Instantiate(coin, new Vector2(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f,0.5f)), Quaternion.identity);
                Instantiate(coin, new Vector2(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f)), Quaternion.identity);
                Instantiate(coin, new Vector2(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f)), Quaternion.identity);
                Instantiate(coin, new Vector2(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f)), Quaternion.identity);
                Instantiate(coin, new Vector2(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f)), Quaternion.identity);
                Instantiate(coin, new Vector2(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f)), Quaternion.identity);
                // Ends the camera shake that Boss1MovementScript turns on during the entrance.
                DataManager.instance.cameraShake = false;
                firstPass = false;
            }

            // After the first death frame, this counts down the four seconds and then removes the
            // boss object.
            if (deadTimer <= 0)
            {
                Destroy(transform.gameObject);
            }
            else
            {
                deadTimer -= Time.deltaTime;
            }
        }
        // Runs on every frame, including during the death countdown.
        DamageIndicator();        

    }

    /// <summary>
    /// Makes the sprite half transparent for 0.2 seconds after each change to bossHP; damage to the
    /// gun parts alone does not trigger it. Each hit restarts the 0.2 seconds, so rapid hits keep
    /// the sprite faded, and Update lowers timer before this runs.
    /// </summary>
    private void DamageIndicator()
    {
        if (hp != bossHP)
        {
            spriteRenderer.color = new Color(1, 1, 1, 0.5f);
            hp = bossHP;
            timer = 0.2f;
        }
        else
        {
            if (timer < 0f)
            {
                // Restores full opacity once no change to bossHP has been seen for 0.2 seconds.
                spriteRenderer.color = new Color(1, 1, 1, 1);
            }
        }

    }

    /// <summary>
    /// The damage branches come first and all require the four guns to be gone. The later branches
    /// cover every pairing of isBlue with the six player and mini-ship projectile tags, so any of
    /// those projectiles is removed on contact even when it deals no damage.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Contact takes one playerHp, and when the player has exactly one left the player
            // object is also deactivated.
            if (DataManager.instance.playerHp == 1)
            {
                col.gameObject.SetActive(false);
                DataManager.instance.playerHp = DataManager.instance.playerHp - 1;
            }
            else
            {
                DataManager.instance.playerHp = DataManager.instance.playerHp - 1;
            }
        }
        else if (col.gameObject.tag == "PlayerProjectileRainbow" && leftGun.gameObject == null && rightGun.gameObject == null && leftGunback.gameObject == null && rightGunBack.gameObject == null)
        {
            // Rainbow shots deal the average of pink and blue damage to a boss of either colour;
            // with pink 10 and blue 20, a rainbow shot takes 15. A hit that would reach or pass
            // zero sets bossHP to exactly 0, so it never goes negative.
            if ((bossHP - ((DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2)) <= 0)
            {
                bossHP = 0;
                Destroy(col.gameObject);
            }
            else
            {
                Destroy(col.gameObject);
                bossHP = bossHP - ((DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2);
            }
        }
        else if (col.gameObject.tag == "MiniShipProjectileRainbow" && leftGun.gameObject == null && rightGun.gameObject == null && leftGunback.gameObject == null && rightGunBack.gameObject == null)
        {
            // Mini-ship shots deal 40% of the matching player shot, so the same example gives 6.
            if ((bossHP - ((DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2) * 0.4f) <= 0)
            {
                bossHP = 0;
                Destroy(col.gameObject);
            }
            else
            {
                Destroy(col.gameObject);
                bossHP = bossHP - ((DataManager.instance.playerPinkDamage + DataManager.instance.playerBlueDamage) / 2) * 0.4f;
            }
        }
        else if (isBlue == true && col.gameObject.tag == "PlayerProjectileBlue" && leftGun.gameObject == null && rightGun.gameObject == null && leftGunback.gameObject == null && rightGunBack.gameObject == null)
        {
            // A blue boss takes damage only from blue shots, and the pink boss mirrors this below
            // with pink shots.
            if ((bossHP - DataManager.instance.playerBlueDamage) <= 0)
            {
                bossHP = 0;
                Destroy(col.gameObject);
            }
            else
            {
                Destroy(col.gameObject);
                bossHP = bossHP - (DataManager.instance.playerBlueDamage);
            }
        }
        else if (isBlue == true && col.gameObject.tag == "MiniShipProjectileBlue" && leftGun.gameObject == null && rightGun.gameObject == null && leftGunback.gameObject == null && rightGunBack.gameObject == null)
        {
            if ((bossHP - DataManager.instance.playerBlueDamage * 0.4f) <= 0)
            {
                bossHP = 0;
                Destroy(col.gameObject);
            }
            else
            {
                Destroy(col.gameObject);
                bossHP = bossHP - DataManager.instance.playerBlueDamage * 0.4f;
            }
        }
        else if (isBlue == false && col.gameObject.tag == "PlayerProjectilePink" && leftGun.gameObject == null && rightGun.gameObject == null && leftGunback.gameObject == null && rightGunBack.gameObject == null)
        {
            if ((bossHP - DataManager.instance.playerPinkDamage) <= 0)
            {
                bossHP = 0;
                Destroy(col.gameObject);
            }
            else
            {
                Destroy(col.gameObject);
                bossHP = bossHP - (DataManager.instance.playerPinkDamage);
            }
        }
        else if (isBlue == false && col.gameObject.tag == "MiniShipProjectilePink" && leftGun.gameObject == null && rightGun.gameObject == null && leftGunback.gameObject == null && rightGunBack.gameObject == null)
        {
            if ((bossHP - DataManager.instance.playerPinkDamage * 0.4f) <= 0)
            {
                bossHP = 0;

                Destroy(col.gameObject);
            }
            else
            {
                Destroy(col.gameObject);
                bossHP = bossHP - DataManager.instance.playerPinkDamage * 0.4f;

            }
        }



        else if (isBlue == true && col.gameObject.tag == "PlayerProjectilePink")
        {
            //bloqueo
            Destroy(col.gameObject);
        }
        else if (isBlue == true && col.gameObject.tag == "PlayerProjectileBlue")
        {
            //bloqueo
            Destroy(col.gameObject);
        }
        else if (isBlue == false && col.gameObject.tag == "PlayerProjectileBlue")
        {
            // A pink boss takes no damage from blue shots; they are only removed.
            Destroy(col.gameObject);
        }
        else if (isBlue == false && col.gameObject.tag == "PlayerProjectilePink")
        {
            // A pink shot reaches this branch on a pink boss while any gun still stands, since the
            // damage branch above needs all four guns to be gone.
            Destroy(col.gameObject);
        }
        else if (isBlue == true && col.gameObject.tag == "MiniShipProjectilePink")
        {
            Destroy(col.gameObject);
        }
        else if (isBlue == true && col.gameObject.tag == "MiniShipProjectileBlue")
        {
            Destroy(col.gameObject);
        }
        else if (isBlue == false && col.gameObject.tag == "MiniShipProjectileBlue")
        {
            Destroy(col.gameObject);
        }
        else if (isBlue == false && col.gameObject.tag == "MiniShipProjectilePink")
        {
            Destroy(col.gameObject);
        }
        else if (isBlue == true && col.gameObject.tag == "PlayerProjectileRainbow")
        {
            //bloqueo
            Destroy(col.gameObject);
        }
        else if (isBlue == false && col.gameObject.tag == "PlayerProjectileRainbow")
        {
            Destroy(col.gameObject);
        }
        else if (isBlue == true && col.gameObject.tag == "MiniShipProjectileRainbow")
        {
            //bloqueo
            Destroy(col.gameObject);
        }
        else if (isBlue == false && col.gameObject.tag == "MiniShipProjectileRainbow")
        {
            Destroy(col.gameObject);
        }



    }
}
