/*
 * Each frame rebuilds the shop labels from DataManager and keeps no state of its own. For each of
 * the six upgrades, the price label shows the current price followed by " c", or "MAX LVL" once
 * the level equals the cap UpgradeScript stops at. The level labels and the coin balance are
 * rewritten every frame too, so purchases show up without any event. Every Text field is
 * dereferenced each frame and must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeText : MonoBehaviour
{
    public Text upgradeText1;
    public Text upgradeText2;
    public Text upgradeText3;
    public Text upgradeText4;
    public Text upgradeText5;
    public Text upgradeText6;

    public Text upgradePrice1;
    public Text upgradePrice2;
    public Text upgradePrice3;
    public Text upgradePrice4;
    public Text upgradePrice5;
    public Text upgradePrice6;

    public Text currentCoins;
    private void Update()
    {
        // The caps checked here are 150, 150, 4, 4, 100 and 4, in the same order and with the same
        // exact equality as the UpgradeScript checks.
        if (DataManager.instance.playerPinkDamage == 150)
        {
            upgradePrice1.text = "MAX LVL";
        }
        else
        {
            // The integer price is concatenated into the label, so 160 becomes "160 c".
            upgradePrice1.text = DataManager.instance.upgrade1Price +" c";
        }

        if (DataManager.instance.playerBlueDamage == 150)
        {
            upgradePrice2.text = "MAX LVL";
        }
        else
        {
            upgradePrice2.text = DataManager.instance.upgrade2Price + " c";
        }

        if (DataManager.instance.numberOfMiniShips == 4)
        {
            upgradePrice3.text = "MAX LVL";
        }
        else
        {
            upgradePrice3.text = DataManager.instance.upgrade3Price + " c";
        }

        if (DataManager.instance.playerHp == 4)
        {
            upgradePrice4.text = "MAX LVL";
        }
        else
        {
            upgradePrice4.text = DataManager.instance.upgrade4Price + " c";
        }

        if (DataManager.instance.coinDrop == 100)
        {
            upgradePrice5.text = "MAX LVL";
        }
        else
        {
            upgradePrice5.text = DataManager.instance.upgrade5Price + " c";
        }

        if (DataManager.instance.numberOfBullets == 4)
        {
            upgradePrice6.text = "MAX LVL";
        }
        else
        {
            upgradePrice6.text = DataManager.instance.upgrade6Price + " c";
        }

        // The newline puts the name and the level on separate lines; a float level of 3 prints as
        // "3".
        upgradeText1.text = "Pink Damage \nLVL: " + DataManager.instance.playerPinkDamage;
        upgradeText2.text = "Blue Damage \nLVL: " + DataManager.instance.playerBlueDamage;
        upgradeText3.text = "Mini Ship \nLVL: " + DataManager.instance.numberOfMiniShips;
        upgradeText4.text = "Hp \nLVL: " + DataManager.instance.playerHp;
        upgradeText5.text = "CoinDrop % \nLVL: " + DataManager.instance.coinDrop;
        upgradeText6.text = "Bullet \nLVL: " + DataManager.instance.numberOfBullets;
        currentCoins.text = DataManager.instance.coins + " c";
    }
}
