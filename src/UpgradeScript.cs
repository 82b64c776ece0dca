/*
 * Shop purchase handlers. Each one compares the coins in DataManager with the current price and
 * the stat with a fixed cap; if both allow it, the handler raises the stat by one, deducts the old
 * price and raises the price. It then writes coins, price and level under the same PlayerPrefs
 * keys StartUpScript loads and saves at once. With too few coins, or a stat already at its cap,
 * nothing changes. ResetPlayerPrefs wipes storage and puts DataManager back to the startup
 * defaults.
 */
using UnityEngine;

public class UpgradeScript : MonoBehaviour
{
   
    public void DamageUpgrade1()
    {
        if (DataManager.instance.coins >= DataManager.instance.upgrade1Price)
        {
            // The cap is an exact match on 150, the same value UpgradeText shows as MAX LVL.
            if (DataManager.instance.playerPinkDamage != 150)
            {
                DataManager.instance.playerPinkDamage++;
                // The deduction must use the old price, so it has to come before the price
                // increase on the next line; swapping the two would charge the raised price.
                DataManager.instance.coins = DataManager.instance.coins - DataManager.instance.upgrade1Price;
                // Float addition is cast back to int; with whole prices the result is just the old
                // price plus 150.
                DataManager.instance.upgrade1Price = (int)(DataManager.instance.upgrade1Price +150f);
                PlayerPrefs.SetInt("Coins", DataManager.instance.coins);
                PlayerPrefs.SetInt("Upgrade1Price", DataManager.instance.upgrade1Price);
                PlayerPrefs.SetFloat("PlayerWeapon1Damage", DataManager.instance.playerPinkDamage);
                // Saves right away so the coin loss and the level gain are stored together.
                PlayerPrefs.Save();
            }

        }
    }
    public void Upgrade2()
    {
        if (DataManager.instance.coins >= DataManager.instance.upgrade2Price)
        {
            if (DataManager.instance.playerBlueDamage != 150)
            {
                DataManager.instance.playerBlueDamage++;
                DataManager.instance.coins = DataManager.instance.coins - DataManager.instance.upgrade2Price;
                DataManager.instance.upgrade2Price = (int)(DataManager.instance.upgrade2Price +150f);
                PlayerPrefs.SetInt("Coins", DataManager.instance.coins);
                PlayerPrefs.SetInt("Upgrade2Price", DataManager.instance.upgrade2Price);
                PlayerPrefs.SetFloat("PlayerWeapon2Damage", DataManager.instance.playerBlueDamage);
                PlayerPrefs.Save();
            }

        }

    
    }
    /// <summary>
    /// The mini ship price climbs by 1600 per level, 500, 2100, 3700, 5300, so all four levels cost
    /// 11600 in total.
    /// </summary>
    public void Upgrade3()
    {
        if (DataManager.instance.coins >= DataManager.instance.upgrade3Price)
        {
            if (DataManager.instance.numberOfMiniShips != 4)
            {
                DataManager.instance.numberOfMiniShips++;
                DataManager.instance.coins = DataManager.instance.coins - DataManager.instance.upgrade3Price;
                DataManager.instance.upgrade3Price = (int)(DataManager.instance.upgrade3Price + 1600f);
                PlayerPrefs.SetInt("Coins", DataManager.instance.coins);
                PlayerPrefs.SetInt("Upgrade3Price", DataManager.instance.upgrade3Price);
                PlayerPrefs.SetInt("MiniShipLvl", DataManager.instance.numberOfMiniShips);
                PlayerPrefs.Save();
            }
          

        }
 
    }
    /// <summary>
    /// HP starts at 1 and caps at 4, so there are three purchases at 250, 2250 and 4250.
    /// </summary>
    public void Upgrade4()
    {
        if (DataManager.instance.coins >= DataManager.instance.upgrade4Price)
        {
            if(DataManager.instance.playerHp != 4)
            {
                DataManager.instance.playerHp++;
                DataManager.instance.coins = DataManager.instance.coins - DataManager.instance.upgrade4Price;
                DataManager.instance.upgrade4Price = (int)(DataManager.instance.upgrade4Price + 2000f);
                PlayerPrefs.SetInt("Coins", DataManager.instance.coins);
                PlayerPrefs.SetInt("Upgrade4Price", DataManager.instance.upgrade4Price);
                PlayerPrefs.SetInt("PlayerHP", DataManager.instance.playerHp);
                PlayerPrefs.Save();
            }
        

        }
      

    }
    public void Upgrade5()
    {
        if (DataManager.instance.coins >= DataManager.instance.upgrade5Price)
        {
            if (DataManager.instance.coinDrop != 100)
            {
                DataManager.instance.coinDrop++;
                DataManager.instance.coins = DataManager.instance.coins - DataManager.instance.upgrade5Price;
                // coinDrop has already been incremented, so the step uses the new level: going
                // from level 1 to 2, a price of 10 becomes 10 + 150 + 2*20 = 200, and the next
                // step gives 200 + 150 + 3*20 = 410.
                DataManager.instance.upgrade5Price = (int)(DataManager.instance.upgrade5Price + (150+DataManager.instance.coinDrop*20));
                PlayerPrefs.SetInt("Coins", DataManager.instance.coins);
                PlayerPrefs.SetInt("Upgrade5Price", DataManager.instance.upgrade5Price);
                PlayerPrefs.SetFloat("CoinDropLvl", DataManager.instance.coinDrop);
                PlayerPrefs.Save();
            }

        }
    }
    public void Upgrade6()
    {
        if (DataManager.instance.coins >= DataManager.instance.upgrade6Price)
        {

            // Bullets go from 0 to 4 at prices of 750, 2450, 4150 and 5850.
            if (DataManager.instance.numberOfBullets != 4)
            {
                DataManager.instance.numberOfBullets++;
                DataManager.instance.coins = DataManager.instance.coins - DataManager.instance.upgrade6Price;
                DataManager.instance.upgrade6Price = (int)(DataManager.instance.upgrade6Price + 1700f);
                PlayerPrefs.SetInt("Coins", DataManager.instance.coins);
                PlayerPrefs.SetInt("Upgrade6Price", DataManager.instance.upgrade6Price);
                PlayerPrefs.SetInt("NumberOfBullets", DataManager.instance.numberOfBullets);
                PlayerPrefs.Save();
            }
            
        }

    }
    public void ResetPlayerPrefs()
    {
        // Deletes every key, including HighScore and FirstTime; only AdTime is rewritten, so the
        // other keys stay absent until StartUpScript's Awake next seeds them.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("AdTime", System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
        PlayerPrefs.Save();
        // These values are set only in memory, after the Save, so the shop shows the start values
        // at once; they reach storage only through a later purchase or the next startup seeding.
        DataManager.instance.coins = 0;
        DataManager.instance.playerPinkDamage = 1;
        DataManager.instance.playerBlueDamage = 1;
        DataManager.instance.numberOfMiniShips = 0;
        DataManager.instance.playerHp = 1;
        DataManager.instance.coinDrop = 1;
        DataManager.instance.numberOfBullets = 0;
        DataManager.instance.upgrade1Price = 10;
        DataManager.instance.upgrade2Price = 10;
        DataManager.instance.upgrade3Price = 500;
        DataManager.instance.upgrade4Price = 250;
        DataManager.instance.upgrade5Price = 10;
        DataManager.instance.upgrade6Price = 750;
        DataManager.instance.numberOfGamesPlayed = 0;

    }
}
