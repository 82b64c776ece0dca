/*
 * Pulses the shield sprite's transparency while the shared shielded flag is on and hides it
 * otherwise. Every 0.08 seconds it advances through six states that set alpha to 0.6, 0.5, 0.4,
 * 0.5, 0.6 and 0.7, then loops. The shield thus fades down and back up in a cycle of about half a
 * second.
 */
using UnityEngine;

public class playerShieldFlashing : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Time each alpha step is held before moving to the next one.
    /// </summary>
    private float pauseTime = 0.08f;
    private float timer = 0.08f;

    /// <summary>
    /// Starts at 3, so the first visible step after activation sets alpha to 0.4.
    /// </summary>
    private int stateofshield = 3;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.color = new Color(1, 1, 1, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (DataManager.instance.shielded == true)
        {
            // While the countdown runs, alpha is left unchanged, so the sprite stays invisible for
            // the first 0.08 seconds after the shield turns on.
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            } else if ( timer <= 0)
            {
                if (stateofshield == 1)
                {
                    spriteRenderer.color = new Color(1, 1, 1, 0.6f);
                    stateofshield = 2;
                    timer = pauseTime;
                } else if (stateofshield == 2)
                {
                    spriteRenderer.color = new Color(1, 1, 1, 0.5f);
                    stateofshield = 3;
                    timer = pauseTime;
                } else if (stateofshield == 3)
                {
                    spriteRenderer.color = new Color(1, 1, 1, 0.4f);
                    stateofshield = 4;
                    timer = pauseTime;
                } else if (stateofshield == 4)
                {
                    spriteRenderer.color = new Color(1, 1, 1, 0.5f);
                    stateofshield = 5;
                    timer = pauseTime;
                } else if (stateofshield == 5)
                {
                    spriteRenderer.color = new Color(1, 1, 1, 0.6f);
                    stateofshield = 6;
                    timer = pauseTime;
                } else if (stateofshield == 6)
                {
                    spriteRenderer.color = new Color(1, 1, 1, 0.7f);
                    stateofshield = 1;
                    timer = pauseTime;
                }
            }
        } else 
        {
            // Resetting the state and timer here makes every activation start the same cycle from
            // the same point.
            spriteRenderer.color = new Color(1, 1, 1, 0);
            stateofshield = 3;
            timer = pauseTime;
        }
    }
}
