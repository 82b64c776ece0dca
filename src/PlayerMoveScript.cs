/*
 * Moves the player ship to the first touch each physics step and, on a two-finger touch, flips
 * DataManager.instance.blackOrWhiteMode, with clickTimeout keeping one held pair of fingers from
 * flipping it every step. The sprite is then chosen from the shared rainbow and black-or-white
 * flags.
 */
using UnityEngine;

public class PlayerMoveScript : MonoBehaviour
{
    private Rigidbody2D rb2d;
    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// Seconds left before another two-finger touch may toggle the mode; it starts at 0 so the
    /// first one acts at once.
    /// </summary>
    private float clickTimeout = 0F;

    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite sprite3;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("first");
        rb2d = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate() 
    {
        // During the timeout a two-finger touch falls through to the plain move below.
        if (Input.touchCount == 2 && clickTimeout <= 0)
        {
            Touch touch = Input.GetTouch(0);
            Vector2 worldPosition = Camera.main.ScreenToWorldPoint(touch.position);
            touch.position = worldPosition;
            // Lifts the ship 0.3 units above the finger so it stays visible; the 1 on z is lost, as
            // Touch.position holds only x and y.
            touch.position = new Vector3(touch.position.x, touch.position.y, 0) + new Vector3(0, 0.3F, 1F);
            rb2d.transform.position = touch.position;
            if (DataManager.instance.blackOrWhiteMode)
            {
                DataManager.instance.blackOrWhiteMode = false;
            }
            else if (!DataManager.instance.blackOrWhiteMode)
            {
                DataManager.instance.blackOrWhiteMode = true;
            }
            // Held fingers toggle again every 0.5 s; at a 0.02 s fixed step that is 25 steps.
            clickTimeout = 0.5F;
        }
        else if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            Vector2 worldPosition = Camera.main.ScreenToWorldPoint(touch.position);
            touch.position = worldPosition;
            touch.position = new Vector3(touch.position.x, touch.position.y, 0) + new Vector3(0, 0.3F, 1F);
            rb2d.transform.position = touch.position;
        }
        ColorSwitch();
        clickTimeout -= Time.deltaTime;
    }

    void ColorSwitch()
    {
        // Rainbow mode wins over the black-or-white flag.
        if (DataManager.instance.rainbowMode)
        {
            spriteRenderer.sprite = sprite3;
        }
        else if (DataManager.instance.blackOrWhiteMode)
        {
            spriteRenderer.sprite = sprite2;
        }
        else if (!DataManager.instance.blackOrWhiteMode)
        {
            spriteRenderer.sprite = sprite1;
        }
    }
}
