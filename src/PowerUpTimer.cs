/*
 * Counts down four timed power-ups (rainbow mode, shield, coin magnet and time slow) whose flags
 * the pickup scripts set in DataManager. Each block runs on its own. While its flag is on and its
 * local timer is positive, it shows the icon and text, writes the remaining time and subtracts
 * frame time. Once the timer runs out, it hides both, clears the flag and reloads the full
 * duration. A second pickup while the power-up is active leaves the countdown unchanged, because
 * pickups only set the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpTimer : MonoBehaviour
{
    /// <summary>
    /// Local countdowns that are refilled only on expiry. If a flag is cleared elsewhere, the
    /// partly spent time carries over to the next activation.
    /// </summary>
    private float rainbowModeTimer;
    private float shieldedTimer;
    private float coinMagnetTimer;
    private float timeSlowTimer;

    public GameObject rainbowImage;
    public GameObject shieldImage;
    public GameObject magnetImage;
    public GameObject clockImage;

    public GameObject rainbowText;
    public GameObject shieldText;
    public GameObject magnetText;
    public GameObject clockText;

    /// <summary>
    /// Whole seconds of the matching timer, used to separate out the fractional part for display.
    /// </summary>
    private int rainbowTimerTemp;
    private int shieldTimerTemp;
    private int magnetTimerTemp;
    private int clockTimerTemp;

    // Start is called before the first frame update
    void Start()
    {
        // Durations are read once here; a later change to a shared duration takes effect only
        // after a timer expires and is refilled.
        rainbowModeTimer = DataManager.instance.rainbowModeTime;
        shieldedTimer = DataManager.instance.shieldedTime;
        coinMagnetTimer = DataManager.instance.coinMagnetTime;
        timeSlowTimer = DataManager.instance.timeSlowTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (DataManager.instance.rainbowMode == true && rainbowModeTimer > 0)
        {
            if (rainbowImage.activeSelf == false)
            {
                rainbowImage.SetActive(true);
                rainbowText.SetActive(true);
            }
            rainbowTimerTemp = (int)rainbowModeTimer;
            // Shows seconds then hundredths, with seconds wrapping every minute. Example: 75.5
            // remaining displays as 15:50. Hundredths below ten show as a single digit.
            rainbowText.GetComponent<Text>().text = ((int)(rainbowModeTimer % 60)).ToString() + ":" + (int)((rainbowModeTimer - rainbowTimerTemp) * 100);
            rainbowModeTimer -= Time.deltaTime;
        } else if (rainbowModeTimer <= 0 && DataManager.instance.rainbowMode == true)
        {
            // Runs on the first frame after the timer reaches zero or below, so the flag stays on
            // for one frame after the last countdown step.
            rainbowImage.SetActive(false);
            rainbowText.SetActive(false);
            DataManager.instance.rainbowMode = false;
            // Refilled from the shared duration so the next pickup gets the full time.
            rainbowModeTimer = DataManager.instance.rainbowModeTime;
        }
        if (DataManager.instance.shielded == true && shieldedTimer > 0)
        {
            if (shieldImage.activeSelf == false)
            {
                shieldImage.SetActive(true);
                shieldText.SetActive(true);
            }
            shieldTimerTemp = (int)shieldedTimer;
            shieldText.GetComponent<Text>().text = ((int)(shieldedTimer % 60)).ToString() + ":" + (int)((shieldedTimer - shieldTimerTemp) * 100);
            shieldedTimer -= Time.deltaTime;
        }
        else if (shieldedTimer <= 0 && DataManager.instance.shielded == true)
        {
            shieldImage.SetActive(false);
            shieldText.SetActive(false);
            DataManager.instance.shielded = false;
            // Same expiry steps as rainbow mode, applied to the shield.
            shieldedTimer = DataManager.instance.shieldedTime;
        }
        if (DataManager.instance.coinMagnet == true && coinMagnetTimer > 0)
        {
            if (magnetImage.activeSelf == false)
            {
                magnetImage.SetActive(true);
                magnetText.SetActive(true);
            }
            magnetTimerTemp = (int)coinMagnetTimer;
            magnetText.GetComponent<Text>().text = ((int)(coinMagnetTimer % 60)).ToString() + ":" + (int)((coinMagnetTimer - magnetTimerTemp) * 100);
            coinMagnetTimer -= Time.deltaTime;
        }
        else if (coinMagnetTimer <= 0 && DataManager.instance.coinMagnet == true)
        {
            magnetImage.SetActive(false);
            magnetText.SetActive(false);
            DataManager.instance.coinMagnet = false;
            // Same expiry steps as rainbow mode, applied to the coin magnet.
            coinMagnetTimer = DataManager.instance.coinMagnetTime;
        }
        if (DataManager.instance.timeSlow == true && timeSlowTimer > 0)
        {
            if (clockImage.activeSelf == false)
            {
                clockImage.SetActive(true);
                clockText.SetActive(true);
            }
            clockTimerTemp = (int)timeSlowTimer;
            clockText.GetComponent<Text>().text = ((int)(timeSlowTimer % 60)).ToString() + ":" + (int)((timeSlowTimer - clockTimerTemp) * 100);
            timeSlowTimer -= Time.deltaTime;
        }
        else if (timeSlowTimer <= 0 && DataManager.instance.timeSlow == true)
        {
            clockImage.SetActive(false);
            clockText.SetActive(false);
            DataManager.instance.timeSlow = false;
            // Only time slow also restores a shared value on expiry, returning universalSpeed to 1
            // from the 0.5 that its pickup sets.
            DataManager.instance.universalSpeed = 1;
            timeSlowTimer = DataManager.instance.timeSlowTime;
        }
    }
}
