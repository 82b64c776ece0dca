/*
 * Drives the in-game HUD and game-over handling through the shared DataManager.instance state.
 * While the Player object is active, it accumulates play time and score. Once the Player is
 * deactivated, it stops movement through universalSpeed, stores the game count and high score in
 * PlayerPrefs, and shows the game-over panel. Heart icons mirror playerHp every frame.
 * LoadMainMenu and RestartGame reset the per-run DataManager fields before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using TMPro;

public class GameSceneManager : MonoBehaviour
{
    public GameObject gameOverUI;
    public GameObject HP1;
    public GameObject HP2;
    public GameObject HP3;
    public GameObject HP4;
    public GameObject Player;
    public Text coinText;
    
    public TextMeshProUGUI GameScoreText;
    public Text currentGameScoreText;

    public Text HighScoreText;

    /// <summary>
    /// Makes the games-played counter rise only once per game over; a scene reload creates a new
    /// instance, and Start sets the flag back to true.
    /// </summary>
    bool first;

    // Start is called before the first frame update
    void Start()
    {
        first = true;
    }

    // Update is called once per frame
    void Update()
    {
        // This block runs every frame while the Player stays inactive, so the high score check,
        // text updates and PlayerPrefs.Save repeat after death.
        if (Player.activeSelf == false)
        {
            HP4.SetActive(false);
            HP3.SetActive(false);
            HP2.SetActive(false);
            HP1.SetActive(false);

            DataManager.instance.universalSpeed = 0.0f;

            if (first == true)
            {
                DataManager.instance.numberOfGamesPlayed += 1;
                PlayerPrefs.SetInt("NumberOfGamesPlayed", DataManager.instance.numberOfGamesPlayed);
                first = false;
            }
            
            // GetInt returns 0 for a missing key, so on a first run any positive score becomes the
            // high score. The int cast truncates, so 59.9 is stored as 59.
            if (PlayerPrefs.GetInt("HighScore") < (int)DataManager.instance.gameScore)
            {
                PlayerPrefs.SetInt("HighScore", (int)DataManager.instance.gameScore);
            }

            HighScoreText.text = "Best " + PlayerPrefs.GetInt("HighScore") + "pt";
            currentGameScoreText.text = "Score " + (int)DataManager.instance.gameScore + "pt";

            gameOverUI.SetActive(true);
            PlayerPrefs.SetInt("Coins", DataManager.instance.coins);
            PlayerPrefs.Save();


            // Puts enemySpeed back to 3, undoing the per-wave increases made by enemySpeed.
            DataManager.instance.enemySpeed = 3.0f;
        }

        // Values from 4 down to 0 show that many heart icons; any other playerHp leaves the icons
        // as they were.
        if (DataManager.instance.playerHp == 4)
        {
            HP4.SetActive(true);
            HP3.SetActive(true);
            HP2.SetActive(true);
            HP1.SetActive(true);
        }

        if (DataManager.instance.playerHp == 3)
        {
            HP4.SetActive(false);
            HP3.SetActive(true);
            HP2.SetActive(true);
            HP1.SetActive(true);
        }

        if (DataManager.instance.playerHp == 2)
        {
            HP4.SetActive(false);
            HP3.SetActive(false);
            HP2.SetActive(true);
            HP1.SetActive(true);
        }

        if (DataManager.instance.playerHp == 1)
        {
            HP4.SetActive(false);
            HP3.SetActive(false);
            HP2.SetActive(false);
            HP1.SetActive(true);
        }

        if (DataManager.instance.playerHp == 0)
        {
            HP4.SetActive(false);
            HP3.SetActive(false);
            HP2.SetActive(false);
            HP1.SetActive(false);
        }

        if (Player.activeSelf == true)
        {
            DataManager.instance.gametimer += Time.deltaTime;
            // Score grows by 2 points per second of play, so 30 seconds gives 60pt.
            DataManager.instance.gameScore += Time.deltaTime * 2.0f;
        }
        coinText.text = "" + DataManager.instance.coins;
        GameScoreText.text = "" + (int)DataManager.instance.gameScore + "pt";
    }

    public void LoadMainMenu()
    {
        DataManager.instance.gameScore = 0.0f;
        DataManager.instance.gametimer = 0.0f;
        DataManager.instance.waveNumber = 0;
        DataManager.instance.rainbowMode = false;
        DataManager.instance.shielded = false;
        DataManager.instance.timeSlow = false;
        DataManager.instance.coinMagnet = false;
        DataManager.instance.gameWaveClears = 0.0f;
        DataManager.instance.gameWaveMissed = 0.0f;
        SceneManager.LoadScene("MainUIScene");
    }

    public void RestartGame()
    {
        // Unlike LoadMainMenu, this restores universalSpeed, which the game-over path set to zero,
        // and reloads playerHp from the stored "PlayerHP" value.
        DataManager.instance.universalSpeed = 1.0f;
        DataManager.instance.gameScore = 0.0f;
        DataManager.instance.gametimer = 0.0f;
        DataManager.instance.waveNumber = 0;
        DataManager.instance.rainbowMode = false;
        DataManager.instance.shielded = false;
        DataManager.instance.timeSlow = false;
        DataManager.instance.coinMagnet = false;
        DataManager.instance.gameWaveClears = 0.0f;
        DataManager.instance.gameWaveMissed = 0.0f;
        DataManager.instance.playerHp = PlayerPrefs.GetInt("PlayerHP");
        SceneManager.LoadScene("MainGameScene");
        
    }
}
