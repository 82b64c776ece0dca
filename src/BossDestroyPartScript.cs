/*
 * Manages damage and death for one colour-coded boss part whose health is a fifth of the wave
 * base, scaled by 1.2. On Awake it sets enemyHP from the wave number. Each trigger contact either
 * hurts the player, unless they are shielded, or resolves a projectile by tag. Rainbow projectiles
 * always damage the part, and same-colour projectiles damage it at full or 40 percent strength.
 * Off-colour projectiles are simply destroyed. The killing hit zeroes enemyHP, removes the part
 * and spawns a colour-matched explosion, while surviving hits dim the sprite for 0.2 seconds
 * through DamageIndicator.
 */
using UnityEngine;

public class BossDestroyPartScript : MonoBehaviour {
    public bool isBlue;
    public Transform spawntransform;
    public GameObject explosionBlue;
    public GameObject explosionPink;
    /// <summary>
    /// Public so other code can read the remaining health. Awake overwrites the default, and the
    /// value is set to 0 on the killing hit.
    /// </summary>
    public float enemyHP = 1f;
    private float timer;
    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Copy of enemyHP taken at the last indicator check; comparing against it detects damage
    /// without a separate event.
    /// </summary>
    private float hp;

    void Awake() {
        // Health grows by 1.2 per wave. At wave 2: 150 + 10 = 160, divided by 5 is 32, times 1.2
        // gives 38.4.
        enemyHP = (150 + 5 * DataManager.instance.waveNumber) / 5 * 1.2f;

        spriteRenderer = GetComponent<SpriteRenderer>();
        timer = 0.5f;

        hp = enemyHP;
    }

    private void OnTriggerEnter2D(Collider2D col) {
        // Contact with an unshielded player costs one HP. When the player is on their last point,
        // their object is also disabled.
        if(col.gameObject.tag == "Player" && !DataManager.instance.shielded) {
            if(DataManager.instance.playerHp == 1) {
                col.gameObject.SetActive(false);
                DataManager.instance.playerHp -= 1;
            } else {
                DataManager.instance.playerHp -= 1;
            }
        }

        // A destroyed part stays until the end of the frame; a second shot in the same step must
        // not destroy it again.
        if(enemyHP <= 0) return;

        if(col.gameObject.tag == "PlayerProjectileRainbow") {
            // A rainbow hit uses the mean of the two player damages. With pink 10 and blue 20 it
            // deals 15, so a part with 38.4 health dies on its third such hit.
            if(enemyHP -
                ((DataManager.instance.playerPinkDamage +
                DataManager.instance.playerBlueDamage) / 2) <= 0
            ) {
                enemyHP = 0;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                if(!isBlue) {
                    Instantiate(explosionPink, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity
                    );
                } else {
                    Instantiate(explosionBlue, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity);
                }
            } else {
                Destroy(col.gameObject);
                enemyHP -=
                    (DataManager.instance.playerPinkDamage +
                    DataManager.instance.playerBlueDamage) / 2;
            }
        } else if(col.gameObject.tag == "MiniShipProjectileRainbow") {
            // Mini-ship hits are scaled to 40 percent, so the same damages give 6 per rainbow hit.
            if(enemyHP -
                ((DataManager.instance.playerPinkDamage +
                DataManager.instance.playerBlueDamage) / 2) * 0.4f <= 0
            ) {
                enemyHP = 0;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                if(!isBlue) {
                    Instantiate(explosionPink, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity
                    );
                } else {
                    Instantiate(explosionBlue, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity);
                }
            } else {
                Destroy(col.gameObject);
                enemyHP -=
                    ((DataManager.instance.playerPinkDamage +
                    DataManager.instance.playerBlueDamage) / 2) * 0.4f;
            }
        } else if(
            isBlue &&
            col.gameObject.tag == "PlayerProjectileBlue"
        ) {
            // Full-strength blue damage applies only when the part itself is blue.
            if(enemyHP - DataManager.instance.playerBlueDamage <= 0) {
                enemyHP = 0;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                if(!isBlue) {
                    Instantiate(explosionPink, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity
                    );
                } else {
                    Instantiate(explosionBlue, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity);
                }
            } else {
                Destroy(col.gameObject);
                enemyHP -=
                    DataManager.instance.playerBlueDamage;
            }
        } else if(
            isBlue &&
            col.gameObject.tag == "MiniShipProjectileBlue"
        ) {
            // A blue mini-ship shot with blue damage 20 removes 8 health.
            if(enemyHP - DataManager.instance.playerBlueDamage * 0.4f <= 0) {
                enemyHP = 0;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                if(!isBlue) {
                    Instantiate(explosionPink, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity
                    );
                } else {
                    Instantiate(explosionBlue, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity);
                }
            } else {
                Destroy(col.gameObject);
                enemyHP -=
                    DataManager.instance.playerBlueDamage * 0.4f;
            }
        } else if(
            !isBlue &&
            col.gameObject.tag == "PlayerProjectilePink"
        ) {
            // Full-strength pink damage applies only when the part itself is pink.
            if(enemyHP - DataManager.instance.playerPinkDamage <= 0) {
                enemyHP = 0;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                if(!isBlue) {
                    Instantiate(explosionPink, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity
                    );
                } else {
                    Instantiate(explosionBlue, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity);
                }
            } else {
                Destroy(col.gameObject);
                enemyHP -=
                    DataManager.instance.playerPinkDamage;
            }
        } else if(
            !isBlue &&
            col.gameObject.tag == "MiniShipProjectilePink"
        ) {
            // A pink mini-ship shot with pink damage 10 removes 4 health.
            if(enemyHP - DataManager.instance.playerPinkDamage * 0.4f <= 0) {
                enemyHP = 0;
                Destroy(col.gameObject);
                Destroy(transform.gameObject);
                if(!isBlue) {
                    Instantiate(explosionPink, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity
                    );
                } else {
                    Instantiate(explosionBlue, 
                        spawntransform.position - new Vector3(0f,0f,0.5f),
                        Quaternion.identity);
                }
            } else {
                Destroy(col.gameObject);
                enemyHP -=
                    DataManager.instance.playerPinkDamage * 0.4f;
            }
        } else if(
            isBlue &&
            col.gameObject.tag == "PlayerProjectilePink"
        ) {
            // Mismatched colours end here: the projectile is destroyed and enemyHP is left
            // unchanged.
            Destroy(col.gameObject);
        } else if(
            !isBlue &&
            col.gameObject.tag == "PlayerProjectileBlue"
        ) {
            Destroy(col.gameObject);
        } else if(
            isBlue &&
            col.gameObject.tag == "MiniShipProjectilePink"
        ) {
            Destroy(col.gameObject);
        } else if(
            !isBlue &&
            col.gameObject.tag == "MiniShipProjectileBlue"
        ) {
            Destroy(col.gameObject);
        }
    }

    void Update() {
        // Counts down every frame so DamageIndicator can tell when 0.2 seconds have passed since
        // the last hit.
        timer -= Time.deltaTime;

        DamageIndicator();
    }

    void DamageIndicator() {
        // Any difference from the snapshot dims the sprite and restarts the 0.2-second timer. A
        // steady stream of hits keeps the part translucent.
        if(hp != enemyHP) {
            spriteRenderer.color = new Vector4(1f,1f,1f,0.5f);
            hp = enemyHP;
            timer = 0.2f;
        } else {
            // Once no damage has landed for 0.2 seconds, the sprite is restored to full opacity.
            if(timer < 0f) {
                spriteRenderer.color = new Vector4(1f,1f,1f,1f);
            }
        }
    }
}
