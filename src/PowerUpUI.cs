/*
 * Hides the four power-up icons and their four timer objects when the scene starts, so they appear
 * only when the timer script turns them on. Update does nothing.
 */
using UnityEngine;

public class PowerUpUI : MonoBehaviour
{
    public GameObject shieldPowerUp;
    public GameObject magnetPowerUp;
    public GameObject rainBowPowerUp;
    public GameObject clockPowerUp;
    public GameObject shieldTimer;
    public GameObject magnetTimer;
    public GameObject rainBowTimer;
    public GameObject clockTimer;
    // Start is called before the first frame update
    void Start()
    {
        shieldPowerUp.SetActive(false);
        magnetPowerUp.SetActive(false);
        rainBowPowerUp.SetActive(false);
        clockPowerUp.SetActive(false);
        shieldTimer.SetActive(false);
        magnetTimer.SetActive(false);
        rainBowTimer.SetActive(false);
        clockTimer.SetActive(false);
}

    // Update is called once per frame
    void Update()
    {
        
    }
}
