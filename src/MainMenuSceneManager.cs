/*
 * Switches between the main menu panels by activating one and deactivating the rest, and starts a
 * game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuSceneManager : MonoBehaviour
{
    public GameObject mainUI;
    public GameObject upgradeUI;
    public GameObject rewardedADcanvas;
    public GameObject rewardUI;
    public GameObject tutorialUI1;
    public GameObject tutorialUI2;

    /// <summary>
    /// universalSpeed is restored here because the game-over path in GameSceneManager sets it to 0
    /// and LoadMainMenu leaves it there.
    /// </summary>
    public void LoadGameScene()
    {
        DataManager.instance.universalSpeed = 1.0f;
        SceneManager.LoadScene("MainGameScene");
    }

    /// <summary>
    /// Each panel method sets all six panels, turning off every other one before enabling its own,
    /// so exactly one of them is active after any call.
    /// </summary>
    public void LoadUpgradeUI(){
        mainUI.SetActive(false);
        rewardedADcanvas.SetActive(false);
        rewardUI.SetActive(false);
        tutorialUI1.SetActive(false);
        tutorialUI2.SetActive(false);

        upgradeUI.SetActive(true);
    }

    public void LoadMainUI(){
        mainUI.SetActive(true);
        rewardedADcanvas.SetActive(false);
        rewardUI.SetActive(false);
        tutorialUI1.SetActive(false);
        tutorialUI2.SetActive(false);

        upgradeUI.SetActive(false);
    }

    public void RewardedAdButton(){
        mainUI.SetActive(false);
        upgradeUI.SetActive(false);
        rewardUI.SetActive(false);
        tutorialUI1.SetActive(false);
        tutorialUI2.SetActive(false);

        rewardedADcanvas.SetActive(true);
    }

    /// <summary>
    /// The two tutorial pages are separate panels; this moves from tutorialUI1 to tutorialUI2, and
    /// LoadTutorialUI goes back to the first page.
    /// </summary>
    public void LoadNextTutorialPage(){
        mainUI.SetActive(false);
        upgradeUI.SetActive(false);
        rewardUI.SetActive(false);
        rewardedADcanvas.SetActive(false);
        tutorialUI1.SetActive(false);

        tutorialUI2.SetActive(true);
    }

    public void LoadTutorialUI(){
        mainUI.SetActive(false);
        upgradeUI.SetActive(false);
        rewardUI.SetActive(false);
        rewardedADcanvas.SetActive(false);
        tutorialUI2.SetActive(false);
        
        tutorialUI1.SetActive(true);
    }
}
