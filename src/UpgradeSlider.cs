/*
 * Shows each upgrade level as a UI slider. Start gives every slider the same cap UpgradeScript
 * enforces and sets it to zero, then Update copies the DataManager levels each frame into any
 * slider whose value differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeSlider : MonoBehaviour
{
    public Slider pinkSlider;
    public Slider blueSlider;
    public Slider miniShipSlider;
    public Slider hpSLider;
    public Slider coinDropSlider;
    public Slider bulletSlider;

    void Start()
    {
        // A fresh save shows the damage bars at 1/150 and the HP bar at 1/4, because those levels
        // start at 1.
        pinkSlider.maxValue = 150;
        blueSlider.maxValue = 150;
        miniShipSlider.maxValue = 4;
        hpSLider.maxValue = 4;
        coinDropSlider.maxValue = 100;
        bulletSlider.maxValue = 4;
        pinkSlider.value = 0;
        blueSlider.value = 0;
        miniShipSlider.value = 0;
        hpSLider.value = 0;
        coinDropSlider.value = 0;
        bulletSlider.value = 0;
    }
  

    void Update()
    {
        // Slider values are floats, and the integer levels are converted to float for the
        // comparison; a slider is assigned only when it differs.
        if (pinkSlider.value != DataManager.instance.playerPinkDamage)
        {
            pinkSlider.value = DataManager.instance.playerPinkDamage;
        }
        if (blueSlider.value != DataManager.instance.playerBlueDamage)
        {
            blueSlider.value = DataManager.instance.playerBlueDamage;
        }
        if (miniShipSlider.value != DataManager.instance.numberOfMiniShips)
        {
            miniShipSlider.value = DataManager.instance.numberOfMiniShips;
        }
        if (hpSLider.value != DataManager.instance.playerHp)
        {
            hpSLider.value = DataManager.instance.playerHp;
        }
        if (coinDropSlider.value != DataManager.instance.coinDrop)
        {
            coinDropSlider.value = DataManager.instance.coinDrop;
        }
        if (bulletSlider.value != DataManager.instance.numberOfBullets)
        {
            bulletSlider.value = DataManager.instance.numberOfBullets;
        }
    }
}
