/*
 * Every frame, sets the ship's sprite from the shared mode flags. RainbowSprite is used while
 * rainbowMode is on; otherwise blueSprite is used when blackOrWhiteMode is set and pinkSprite when
 * it is not.
 */
using UnityEngine;

public class PlayerMiniShipColorSwitch : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    public Sprite blueSprite;
    public Sprite pinkSprite;
    public Sprite RainbowSprite;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (DataManager.instance.rainbowMode)
        {
            spriteRenderer.sprite = RainbowSprite;
        } else if (DataManager.instance.blackOrWhiteMode)
        {
            spriteRenderer.sprite = blueSprite;

        } else if (!DataManager.instance.blackOrWhiteMode)
        {
            spriteRenderer.sprite = pinkSprite;
        }
    }
}
