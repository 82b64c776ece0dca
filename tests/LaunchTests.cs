using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LaunchTests
{
    static void Launch(string prefsFile)
    {
        Engine.Reset();
        DataManager.instance = null;
        PlayerPrefs.FilePath = prefsFile;
        SceneManager.RegisterScene("MainUIScene", () =>
        {
            new GameObject("DataManager").AddComponent<DataManager>();
            new GameObject("StartUp").AddComponent<StartUpScript>();
        });
        SceneManager.LoadScene("MainUIScene");
        Engine.Frame();
    }

    [Fact]
    public void FirstLaunchSeedsDefaultsAndSecondLaunchReadsThemBack()
    {
        string file = Path.GetTempFileName();
        File.Delete(file);
        Launch(file);
        var data = DataManager.instance;
        Assert.Equal((0, 1f, 1f, 1, 0, 0, 1f), (data.coins, data.playerPinkDamage, data.playerBlueDamage, data.playerHp, data.numberOfMiniShips, data.numberOfBullets, data.coinDrop));
        Assert.Equal(new[] { 10, 10, 500, 250, 10, 750 }, new[] { data.upgrade1Price, data.upgrade2Price, data.upgrade3Price, data.upgrade4Price, data.upgrade5Price, data.upgrade6Price });
        Assert.Equal(0, PlayerPrefs.GetInt("FirstTime"));
        Assert.True(System.DateTime.Now - System.Convert.ToDateTime(PlayerPrefs.GetString("AdTime")) < System.TimeSpan.FromMinutes(1));

        PlayerPrefs.SetInt("Coins", 42);
        PlayerPrefs.SetFloat("PlayerWeapon1Damage", 3f);
        PlayerPrefs.Save();
        Launch(file);
        Assert.Equal(42, DataManager.instance.coins);
        Assert.Equal(3f, DataManager.instance.playerPinkDamage);
        Assert.Equal(750, DataManager.instance.upgrade6Price);
        File.Delete(file);
    }
}
