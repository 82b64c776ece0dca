/*
 * On first launch, when the FirstTime preference is still 0 (PlayerPrefs' default for a missing
 * key), hides the main, upgrade, reward and ad canvases, shows the first tutorial screen, and
 * stores 1 so later launches skip this.
 */
using UnityEngine;
public class FirstTimeStartup : MonoBehaviour {
 public GameObject mainUI;
 public GameObject upgradeUI;
 public GameObject rewardedADcanvas;
 public GameObject rewardUI;
 public GameObject tutorialUI1;
 public GameObject tutorialUI2;
 void Start()
 {
  if (PlayerPrefs.GetInt("FirstTime") == 0)
  {
   mainUI.SetActive(false);
   upgradeUI.SetActive(false);
   rewardUI.SetActive(false);
   rewardedADcanvas.SetActive(false);
   tutorialUI2.SetActive(false);
   tutorialUI1.SetActive(true);
   PlayerPrefs.SetInt("FirstTime", 1);
  }
 }
}
