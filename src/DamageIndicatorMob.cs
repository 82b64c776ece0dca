/*
 * Tracks hit points for a mob that is damaged only by projectiles of its own colour, and briefly
 * makes its sprite half transparent whenever that count changes.
 */
using UnityEngine;

public class DamageIndicatorMob : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    float enemyHp;
    float hp;
    float timer;
    public bool isBlue;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Health grows by a quarter per wave: at wave 4, 1 + 0.5 * 4 / 2 gives 2 hits.
        enemyHp = 1.0f + (0.5f * DataManager.instance.waveNumber / 2);
        timer = 0.5f;
    }
    void OnTriggerEnter2D(Collider2D col)
    {

        // Rainbow projectiles match both branches, so they damage blue and pink mobs alike.
        if (isBlue == true)
        {
            if (col.gameObject.tag == "MiniShipProjectileBlue" ||
                col.gameObject.tag == "PlayerProjectileBlue" ||
                col.gameObject.tag == "PlayerProjectileRainbow")
            {
                enemyHp--;
            }
        }

        if (isBlue == false)
        {
            if (col.gameObject.tag == "MiniShipProjectilePink" ||
                col.gameObject.tag == "PlayerProjectilePink" ||
                col.gameObject.tag == "PlayerProjectileRainbow")
            {
                enemyHp--;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A change in enemyHp since the last frame sets alpha to 0.5 and starts a 0.2 second
        // timer; full opacity returns once the timer runs out.
        if (hp != enemyHp){
            spriteRenderer.color = new Color(1f, 1f, 1f, 0.5f);
            hp = enemyHp;
            timer = 0.2f;
        }
        else if(timer < 0.0f){
            spriteRenderer.color = new Color(1f, 1f, 1f, 1.0f);
        }
        timer -= Time.deltaTime;
    }
}
