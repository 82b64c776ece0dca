using UnityEngine;

/// <summary>
/// The game's shared state, kept across scene loads: the saved progression that StartUpScript
/// seeds, the current run's counters, and the power-up flags and their durations.
/// </summary>
public class DataManager : MonoBehaviour
{
    public static DataManager instance;

    public int coins;
    public int playerHp;
    public int waveNumber;
    public int numberOfBullets;
    public int numberOfMiniShips;
    public int numberOfGamesPlayed;
    public int upgrade1Price;
    public int upgrade2Price;
    public int upgrade3Price;
    public int upgrade4Price;
    public int upgrade5Price;
    public int upgrade6Price;
    public int rewardedAdTimer;

    public float playerPinkDamage;
    public float playerBlueDamage;
    public float coinDrop;
    public float gameScore;
    public float gametimer;
    public float universalSpeed = 1f;
    public float enemySpeed = 3f;
    public float shootingspeed = 0.25f;
    // Below zero so the wave banner starts hidden.
    public float waveClearUITimer = -1f;
    public float gameWaveClears;
    public float gameWaveMissed;
    public float rainbowModeTime = 10f;
    public float shieldedTime = 10f;
    public float coinMagnetTime = 10f;
    public float timeSlowTime = 10f;

    public bool shielded;
    public bool rainbowMode;
    public bool blackOrWhiteMode;
    public bool timeSlow;
    public bool coinMagnet;
    public bool waveCleared;
    public bool cameraShake;

    void Awake()
    {
        // A second copy, as when the menu scene loads again, removes itself and the kept one stays.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
