/*
 * Ties the boss's health bar to its three part objects. Each frame it re-sums the parts' enemyHP
 * into hp and mirrors it on the slider. Once all three parts are gone and hp has reached zero, it
 * runs a one-time death sequence: it hides the three dead-part objects, spawns a colour-matched
 * explosion and six coins, then waits four seconds before destroying the boss object. The part
 * components are cached in Start, so their enemyHP fields are still read after their objects are
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss2Destroy : MonoBehaviour {
    public GameObject part1;
    public GameObject part2;
    public GameObject part3;
    public GameObject part1Dead;
    public GameObject part2Dead;
    public GameObject part3Dead;
    public GameObject blueBossExplosion;
    public GameObject pinkBossExplosion;
    public Slider hpSlider;
    public GameObject coin;
    /// <summary>
    /// Guards the death sequence so explosions and coins spawn only on the first qualifying frame,
    /// not every frame of the four-second wait.
    /// </summary>
    bool firstPass = true;
    public bool isBlue;
    /// <summary>
    /// Last health total pushed to the slider; it is compared against a fresh sum each frame so the
    /// slider is written only when the total changes.
    /// </summary>
    float hp;
    Boss2PartDestroy part1Hp;
    Boss2PartDestroy part2Hp;
    Boss2PartDestroy part3Hp;
    /// <summary>
    /// Seconds the boss lingers after the death effects before it destroys itself.
    /// </summary>
    float timer = 4f;

    // Start is called before the first frame update
    void Start() {
        part1Hp = part1.GetComponent<Boss2PartDestroy>();
        part2Hp = part2.GetComponent<Boss2PartDestroy>();
        part3Hp = part3.GetComponent<Boss2PartDestroy>();
        // The parts scale enemyHP in their own Awake, which runs before this Start, so the bar's
        // maximum reflects the wave. For example, at wave 2 each part holds 96, giving a maximum
        // of 288.
        hpSlider.maxValue = part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP;
        hp = part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP;
        hpSlider.value = hp;
    }

    // Update is called once per frame
    void Update() {
        // A part's object only compares equal to null after the frame in which it was destroyed.
        // The hp check waits until the else branch has recorded a zero total from the parts' last
        // values.
        if(part1 == null && part2 == null && part3 == null &&
            hp <= 0f) {
            hpSlider.value = 0;
            // Everything inside this block happens once; the countdown below continues on later
            // frames.
            if(firstPass) {
                part1Dead.SetActive(false);
                part2Dead.SetActive(false);
                part3Dead.SetActive(false);
                if(isBlue) {
                    Instantiate(blueBossExplosion,
                        transform.position,
                        Quaternion.identity
                    );
                } else {
                    Instantiate(pinkBossExplosion,
                        transform.position,
                        Quaternion.identity
                    );
                }
                // Each of the six coins lands at a random offset of up to half a unit on each axis
                // around the boss, so they do not stack.
                Instantiate(coin,
                    new Vector2(
                        transform.position.x + Random.Range(-0.5f, 0.5f),
                        transform.position.y + Random.Range(-0.5f, 0.5f)
                    ),
                    Quaternion.identity
                );
                Instantiate(coin,
                    new Vector2(
                        transform.position.x + Random.Range(-0.5f, 0.5f),
                        transform.position.y + Random.Range(-0.5f, 0.5f)
                    ),
                    Quaternion.identity
                );
                Instantiate(coin,
                    new Vector2(
                        transform.position.x + Random.Range(-0.5f, 0.5f),
                        transform.position.y + Random.Range(-0.5f, 0.5f)
                    ),
                    Quaternion.identity
                );
                Instantiate(coin,
                    new Vector2(
                        transform.position.x + Random.Range(-0.5f, 0.5f),
                        transform.position.y + Random.Range(-0.5f, 0.5f)
                    ),
                    Quaternion.identity
                );
                Instantiate(coin,
                    new Vector2(
                        transform.position.x + Random.Range(-0.5f, 0.5f),
                        transform.position.y + Random.Range(-0.5f, 0.5f)
                    ),
                    Quaternion.identity
                );
                Instantiate(coin,
                    new Vector2(
                        transform.position.x + Random.Range(-0.5f, 0.5f),
                        transform.position.y + Random.Range(-0.5f, 0.5f)
                    ),
                    Quaternion.identity
                );
                firstPass = false;
            }

            // Ticks down every frame after death; destruction happens on the first frame after the
            // timer passes zero.
            if(timer > 0f) {
                timer -= Time.deltaTime;
            } else {
                Destroy(transform.gameObject);
            }
        } else {
            // When a part has been destroyed, its cached component still holds enemyHP 0 (the part
            // sets this before destroying itself). Leaving it out of the sum therefore matches the
            // total used in the comparison.
            if(part3 == null) {
                // The sum over all three cached components is the change test; hp is rewritten
                // only when it differs from this sum.
                if(hp != part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP) {
                    hp = part1Hp.enemyHP + part2Hp.enemyHP;
                    hpSlider.value = hp;
                }
            } else if(part2 == null) {
                if(hp != part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP) {
                    hp = part1Hp.enemyHP + part3Hp.enemyHP;
                    hpSlider.value = hp;
                }
            } else if(part1 == null) {
                if(hp != part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP) {
                    hp = part2Hp.enemyHP + part3Hp.enemyHP;
                    hpSlider.value = hp;
                }
            } else if(part1 == null && part2 == null) {
                if(hp != part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP) {
                    hp = part3Hp.enemyHP;
                    hpSlider.value = hp;
                }
            } else if(part2 == null && part3 == null) {
                if(hp != part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP) {
                    hp = part1Hp.enemyHP;
                    hpSlider.value = hp;
                }
            } else if(part1 == null && part3 == null) {
                if(hp != part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP) {
                    hp = part2Hp.enemyHP;
                    hpSlider.value = hp;
                }
            } else {
                if(hp != part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP) {
                    hp = part1Hp.enemyHP + part2Hp.enemyHP + part3Hp.enemyHP;
                    hpSlider.value = hp;
                }
            }
        }
    }
}
