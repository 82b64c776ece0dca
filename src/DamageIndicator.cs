/*
 * Flashes this object's sprite and four linked sprites to half transparency whenever the shared
 * player HP in DataManager changes, then restores full opacity. Start records the HP, and Update
 * compares the live value against that record each frame. On a change it dims all five renderers,
 * stores the new HP and sets a 0.2 second timer. Once that timer drops below zero, it sets full
 * opacity again.
 */
using UnityEngine;

public class DamageIndicator : MonoBehaviour
{
    public SpriteRenderer spriteRenderer1;
    public SpriteRenderer spriteRenderer2;
    public SpriteRenderer spriteRenderer3;
    public SpriteRenderer spriteRenderer4;
    private SpriteRenderer spriteRenderer;
    private int hp;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        hp = DataManager.instance.playerHp;
        // No restore happens during the first 0.5 seconds, because the restore branch waits for
        // this countdown to go negative.
        timer = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // The test is for inequality, so a heal flashes the sprites just as damage does.
        if (hp != DataManager.instance.playerHp)
        {
            spriteRenderer.color = new Color(1, 1, 1, 0.5f);
            spriteRenderer1.color = new Color(1, 1, 1, 0.5f);
            spriteRenderer2.color = new Color(1, 1, 1, 0.5f);
            spriteRenderer3.color = new Color(1, 1, 1, 0.5f);
            spriteRenderer4.color = new Color(1, 1, 1, 0.5f);
            hp = DataManager.instance.playerHp;
            timer = 0.2f;
        } else if (timer < 0)
        {
            spriteRenderer.color = new Color(1, 1, 1, 1);
            spriteRenderer1.color = new Color(1, 1, 1, 1);
            spriteRenderer2.color = new Color(1, 1, 1, 1);
            spriteRenderer3.color = new Color(1, 1, 1, 1);
            spriteRenderer4.color = new Color(1, 1, 1, 1);
        }

        timer -= Time.deltaTime;
    }
}
