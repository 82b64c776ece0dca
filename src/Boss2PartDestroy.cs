/*
 * Handles damage and death for one colour-coded boss part. On Awake it sets enemyHP from the wave
 * number. OnTriggerEnter2D hurts the player on contact unless shielded and applies projectile
 * damage by tag. Rainbow shots always count; single-colour shots count only on a part of the same
 * colour, and wrong-colour shots are removed without effect. A killing hit zeroes enemyHP,
 * destroys the part and spawns its explosion. Update compares a snapshot of enemyHP to flash the
 * sprite translucent after damage.
 */
using UnityEngine;

public class Boss2PartDestroy : MonoBehaviour {
    public bool isBlue;
    public Transform spawntransform;
    public GameObject explosionBlue;
    public GameObject explosionPink;

    /// <summary>
    /// Read by the boss's health bar. The default is replaced in Awake, and the value is forced to
    /// 0 when the part dies.
    /// </summary>
    public float enemyHP = 1f;
    private float timer;
    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Snapshot of enemyHP from the last indicator check; a mismatch means a hit landed since then.
    /// </summary>
    float hp;
    void Awake() {
        // Health grows by 3 per wave. At wave 2: 150 + 10 = 160, halved to 80, times 1.2 gives 96.
        enemyHP = (150 + 5 * DataManager.instance.waveNumber) / 2 * 1.2f;

        spriteRenderer = GetComponent<SpriteRenderer>();
        timer = 0.5f;

        hp = enemyHP;
    }

    private void OnTriggerEnter2D(Collider2D col) {
        // Contact only reduces the shared player health. At exactly 1 HP the player object is also
        // deactivated as it drops to 0.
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
            // Rainbow shots deal the average of pink and blue damage. With pink 10 and blue 20
            // that is 15. If the remaining health is 15 or less, the part dies instead of going
            // negative.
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
            // Mini-ship shots deal 40 percent of the matching player damage. The rainbow average
            // of 15 becomes 6 per hit.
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
            // Blue shots damage only blue parts. The explosion colour test below re-checks isBlue,
            // which is already true on this path.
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
            // Pink shots damage only pink parts, with the same kill-or-subtract rule as the blue
            // branches.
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
            // Wrong-colour projectiles are consumed on contact without dealing damage.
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
    // Update is called once per frame
    void Update() {
        // The timer keeps falling every frame; it matters only once the sprite has been dimmed.
        timer -= Time.deltaTime;

        DamageIndicator();
    }

    void DamageIndicator() {
        // A changed value means a hit since the last frame. The sprite dims to half alpha and the
        // timer restarts at 0.2 seconds, so repeated hits keep it dimmed.
        if(hp != enemyHP) {
            spriteRenderer.color = new Vector4(1f,1f,1f,0.5f);
            hp = enemyHP;
            timer = 0.2f;
        } else {
            // The sprite returns to full opacity only after 0.2 seconds with no further damage.
            if(timer < 0f) {
                spriteRenderer.color = new Vector4(1f,1f,1f,1f);
            }
        }
    }
}
