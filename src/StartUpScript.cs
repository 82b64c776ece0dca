/*
 * Runs once on Awake to load saved progress from PlayerPrefs into the shared DataManager
 * singleton, which must already exist because every branch dereferences DataManager.instance. Each
 * stat and its upgrade price follow the same pattern: an existing key is copied into DataManager,
 * and a missing key gets a default that is both stored and assigned, so memory and storage start
 * out equal. The defaults match the ones ResetPlayerPrefs in UpgradeScript assigns. HighScore and
 * FirstTime are only seeded and are not copied into DataManager. A single Save at the end flushes
 * every default written here.
 */
using System;
using System.Globalization;
using UnityEngine;

public class StartUpScript : MonoBehaviour
{
    private void Awake()
    {
        // Stored as the local-time string of first launch, in the invariant culture that
        // AdButtonManager reads; ResetPlayerPrefs rewrites it the same way after wiping everything.
        // A missing key reads as an empty string; that, or a time saved in another culture's format
        // that is unreadable or reads as more than the two-hour cooldown ahead, is replaced.
        if (!DateTime.TryParse(PlayerPrefs.GetString("AdTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime adTime)
            || adTime > DateTime.Now.AddHours(2))
        {
            PlayerPrefs.SetString("AdTime", DateTime.Now.ToString(CultureInfo.InvariantCulture));
            // Reads the key back instead of logging the local value, so the log shows exactly the
            // string that was stored.
            Debug.Log(PlayerPrefs.GetString("AdTime"));
        }
        // Only seeded with 0 when absent; nothing in this method reads it back.
        if (!PlayerPrefs.HasKey("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", 0);
        }
        if (PlayerPrefs.HasKey("Coins"))
        {
            DataManager.instance.coins = PlayerPrefs.GetInt("Coins");
        }
        else
        {
            PlayerPrefs.SetInt("Coins", 0);
            DataManager.instance.coins = 0;
        }
        // Damage levels go through SetFloat and GetFloat, matching how UpgradeScript writes them,
        // even though purchases only step them by whole units.
        if (PlayerPrefs.HasKey("PlayerWeapon1Damage"))
        {
            DataManager.instance.playerPinkDamage = PlayerPrefs.GetFloat("PlayerWeapon1Damage");
        }
        else
        {
            PlayerPrefs.SetFloat("PlayerWeapon1Damage", 1f);
            DataManager.instance.playerPinkDamage = 1f;
        }
        if (PlayerPrefs.HasKey("Upgrade1Price"))
        {
            DataManager.instance.upgrade1Price = PlayerPrefs.GetInt("Upgrade1Price");
        }
        else
        {
            // This is the starting price; each DamageUpgrade1 purchase adds 150, giving 10, 160,
            // 310 and so on.
            PlayerPrefs.SetInt("Upgrade1Price", 10);
            DataManager.instance.upgrade1Price = 10;
        }

        if (PlayerPrefs.HasKey("PlayerWeapon2Damage"))
        {
            DataManager.instance.playerBlueDamage = PlayerPrefs.GetFloat("PlayerWeapon2Damage");
        }
        else
        {
            PlayerPrefs.SetFloat("PlayerWeapon2Damage", 1f);
            DataManager.instance.playerBlueDamage = 1f;
        }
        if (PlayerPrefs.HasKey("Upgrade2Price"))
        {
            DataManager.instance.upgrade2Price = PlayerPrefs.GetInt("Upgrade2Price");
        }
        else
        {
            PlayerPrefs.SetInt("Upgrade2Price", 10);
            DataManager.instance.upgrade2Price = 10;
        }

        if (PlayerPrefs.HasKey("MiniShipLvl"))
        {
            DataManager.instance.numberOfMiniShips = PlayerPrefs.GetInt("MiniShipLvl");
        }
        else
        {
            PlayerPrefs.SetInt("MiniShipLvl", 0);
            DataManager.instance.numberOfMiniShips = 0;
        }
        if (PlayerPrefs.HasKey("Upgrade3Price"))
        {
            DataManager.instance.upgrade3Price = PlayerPrefs.GetInt("Upgrade3Price");
        }
        else
        {
            // The mini ship level runs from 0 up to the cap of 4, so this first price of 500 buys
            // level 1.
            PlayerPrefs.SetInt("Upgrade3Price", 500);
            DataManager.instance.upgrade3Price = 500;
        }

        if (PlayerPrefs.HasKey("PlayerHP"))
        {
            DataManager.instance.playerHp = PlayerPrefs.GetInt("PlayerHP");
        }
        else
        {
            // HP starts at 1, not 0, so its cap of 4 leaves only three purchases.
            PlayerPrefs.SetInt("PlayerHP", 1);
            DataManager.instance.playerHp = 1;
        }
        if (PlayerPrefs.HasKey("Upgrade4Price"))
        {
            DataManager.instance.upgrade4Price = PlayerPrefs.GetInt("Upgrade4Price");
        }
        else
        {
            PlayerPrefs.SetInt("Upgrade4Price", 250);
            DataManager.instance.upgrade4Price = 250;
        }

        if (PlayerPrefs.HasKey("CoinDropLvl"))
        {
            DataManager.instance.coinDrop = PlayerPrefs.GetFloat("CoinDropLvl");
        }
        else
        {
            // The coin drop level is stored as a float starting at 1, and Upgrade5 prices each
            // step from the new level.
            PlayerPrefs.SetFloat("CoinDropLvl", 1);
            DataManager.instance.coinDrop = 1;
        }
        if (PlayerPrefs.HasKey("Upgrade5Price"))
        {
            DataManager.instance.upgrade5Price = PlayerPrefs.GetInt("Upgrade5Price");
        }
        else
        {
            PlayerPrefs.SetInt("Upgrade5Price", 10);
            DataManager.instance.upgrade5Price = 10;
        }

        if (PlayerPrefs.HasKey("NumberOfBullets"))
        {
            DataManager.instance.numberOfBullets = PlayerPrefs.GetInt("NumberOfBullets");
        }
        else
        {
            PlayerPrefs.SetInt("NumberOfBullets", 0);
            DataManager.instance.numberOfBullets = 0;
        }
        if (PlayerPrefs.HasKey("Upgrade6Price"))
        {
            DataManager.instance.upgrade6Price = PlayerPrefs.GetInt("Upgrade6Price");
        }
        else
        {
            PlayerPrefs.SetInt("Upgrade6Price", 750);
            DataManager.instance.upgrade6Price = 750;
        }
        if (PlayerPrefs.HasKey("NumberOfGamesPlayed"))
        {
            DataManager.instance.numberOfGamesPlayed = PlayerPrefs.GetInt("NumberOfGamesPlayed");
        }
        else
        {
            PlayerPrefs.SetInt("NumberOfGamesPlayed", 0);
            DataManager.instance.numberOfGamesPlayed = 0;
        }
        // Seeded with 0 only when absent and never loaded into DataManager here.
        if (!PlayerPrefs.HasKey("FirstTime"))
        {
            PlayerPrefs.SetInt("FirstTime", 0);
        }

        // Writes the seeded defaults to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }
}
