/*
 * Once the player object becomes inactive, this grades the run and pays a coin bonus. Beating the
 * stored high score adds 20 rank points, and the ratio of wave clears to misses adds 50 to 90. The
 * total maps to a letter from S to F, each with a coin multiplier. The bonus is that multiplier
 * times the coins earned since Start; it is added to the shared coin total and saved to
 * PlayerPrefs under "Coins".
 */
using UnityEngine;
using UnityEngine.UI;

public class GameRanking : MonoBehaviour
{
    public GameObject player;
    public Text rankingText;
    public Text coinsMultiplierText;
    private int startCoins;
    private int extraCoins;
    private float rank;
    private float multiplier;
    private int highScore;
    /// <summary>
    /// Latches the grading so it runs only on the first frame the player is found inactive.
    /// </summary>
    private bool once = true;

    // Start is called before the first frame update
    void Start()
    {
        // Coins held at scene start; only coins gained after this point count toward the bonus.
        startCoins = DataManager.instance.coins;
        highScore = PlayerPrefs.GetInt("HighScore");
        extraCoins = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(player.activeSelf == false && once == true)
        {
            if (highScore < DataManager.instance.gameScore)
            {
                // The high score was read in Start, so this compares against the value from before
                // this run.
                rank = rank + 20f;
            }

            // Both wave counts are floats, so the ratio keeps its fraction: 3 clears over 2 missed
            // gives 1.5.
            Debug.Log(DataManager.instance.gameWaveClears / DataManager.instance.gameWaveMissed);
            // With no misses, the ratio is not computed and the full 90 points are given directly.
            if (DataManager.instance.gameWaveMissed != 0)
            {
                if (DataManager.instance.gameWaveClears / DataManager.instance.gameWaveMissed >= 1.5f)
                {
                    rank = rank + 90f;
                    
                } else if (DataManager.instance.gameWaveClears / DataManager.instance.gameWaveMissed >= 1f && DataManager.instance.gameWaveClears / DataManager.instance.gameWaveMissed < 1.5f)
                {
                    rank = rank + 70f;
                }
                else if (DataManager.instance.gameWaveClears / DataManager.instance.gameWaveMissed >= 0.5f && DataManager.instance.gameWaveClears / DataManager.instance.gameWaveMissed < 1f)
                {
                    rank = rank + 60f;
                }
                else if (DataManager.instance.gameWaveClears / DataManager.instance.gameWaveMissed >= 0f && DataManager.instance.gameWaveClears / DataManager.instance.gameWaveMissed < 0.5f)
                {
                    rank = rank + 50f;
                }
            } else
            {
                rank = rank + 90f;
            }
             Debug.Log(rank);
            // Example: a new high score plus a ratio of 1.5 gives 110, which is S. The same ratio
            // without a high score gives 90, which is A. A ratio of 0.8 without a high score gives
            // 60, which is F.
            if (rank > 90f)
            {
                rankingText.text = "S";
                multiplier = 1f;
            } else if (rank > 80 && rank <= 90f)
            {
                rankingText.text = "A";
                multiplier = 0.7f;
            }
            else if (rank > 70f && rank <= 80f)
            {
                rankingText.text = "B";
                multiplier = 0.4f;
            }
            else if (rank > 60f && rank <= 70f)
            {
                rankingText.text = "C";
                multiplier = 0.1f;
            }
            else if (rank <= 60f)
            {
                rankingText.text = "F";
                multiplier = 0f;
            }
            // The cast truncates. Example: starting with 50 coins and now holding 90 at multiplier
            // 0.4 gives 40 times 0.4, so 16 extra coins.
            extraCoins = (int)((DataManager.instance.coins - startCoins) * multiplier);
            coinsMultiplierText.text = "Coin Multipler:" + multiplier + "x \n \nExtra coins: " + extraCoins + "c";
            DataManager.instance.coins = DataManager.instance.coins + extraCoins;
            PlayerPrefs.SetInt("Coins", DataManager.instance.coins);
            PlayerPrefs.Save();
            once = false;
        }
    }
}
