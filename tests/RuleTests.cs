/*
 * Tests game rules in a game set up by Play, either stopped at the main menu or frozen. Each test
 * writes values straight into the shared DataManager, spawns prefabs taken from the SpawnManager
 * or the ship, runs frames, then checks Data or on-screen text. Tests run one at a time on the
 * shared singleton, so each one starts again from Menu or Still.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

/// <summary>The rules the jobs rest on, related cases together.</summary>
public class RuleTests
{
    [Fact]
    public void WrongColourIsAbsorbedRainbowAveragesBothColoursAndMiniShipsDealFortyPercent()
    {
        Still();
        Data.waveNumber = 10;
        Data.playerPinkDamage = 2;
        Data.playerBlueDamage = 1;
        var wave = Spawn(Spawner.enemy3, 0, 2);
        Engine.Frame();
        var pink = wave.transform.GetChild(0).gameObject;
        var blue = wave.transform.GetChild(1).gameObject;
        // At wave 10 each part of enemy3 starts at 4.5 HP.
        Assert.Equal(4.5f, Bar(pink), 3);

        Shoot("BlueBullet", pink.transform.position);
        // A blue bullet on the pink part leaves its HP at 4.5, but the bullet is still used up, so
        // no BlueBullet remains.
        Assert.Equal((4.5f, 0), (Bar(pink), Count("BlueBullet")));
        Shoot("RainbowBullet", pink.transform.position);
        Shoot("RainbowBullet", blue.transform.position);
        // Pink damage 2 and blue damage 1 average to 1.5, so the rainbow bullet takes both parts
        // from 4.5 down to 3.
        Assert.Equal((3f, 3f), (Bar(pink), Bar(blue)));
        Shoot("MiniShipPinkBullet", pink.transform.position);
        // A mini ship bullet deals 40% of pink damage 2, which is 0.8, so the pink part drops from
        // 3 to 2.2.
        Assert.Equal(2.2f, Bar(pink), 3);
    }

    [Fact]
    public void HpGrowsWithTheWaveWithTheScriptsIntegerDivisions()
    {
        Still();
        // The HP script can sit on a child of the prefab, so the value is read from the first
        // active object that has a T. The copy is then destroyed and a frame run so the next call
        // can't find it.
        float Hp<T>(GameObject prefab, int wave, System.Func<T, float> read) where T : Component
        {
            Data.waveNumber = wave;
            var copy = Spawn(prefab, 0, 2);
            Engine.Frame();
            float hp = read(Engine.ActiveObjects().Select(g => g.GetComponent<T>()).First(c => c != null));
            Object.Destroy(copy);
            Engine.Frame();
            return hp;
        }
        Assert.Equal(2.05f, Hp<DestroyScript>(Spawner.enemy1, 3, d => d.enemyHP), 3);
        Assert.Equal(1f, Hp<ExplodingEnemyDestroy>(Spawner.explodingEnemy1, 4, d => d.enemyHP));
        Assert.Equal(1.5f, Hp<ExplodingEnemyDestroy>(Spawner.explodingEnemy1, 10, d => d.enemyHP), 3);
        Assert.Equal(111.6f, Hp<Boss1DestroyScript>(Spawner.boss1, 1, d => d.bossHP), 3);
        Assert.Equal(39.6f, Hp<BossDestroyPartScript>(Spawner.boss1, 3, d => d.enemyHP), 3);
        Assert.Equal(98.4f, Hp<Boss2PartDestroy>(Spawner.boss2, 3, d => d.enemyHP), 3);
    }

    [Fact]
    public void ShopRefusesWithoutCoinsOrAtTheTopLevelAndStepsEachPrice()
    {
        Menu();
        Host.Tap("Upgrades");
        Data.coins = 9;
        // With 9 coins against a price of 10, the purchase is refused and nothing changes.
        Host.Tap("BuyPinkDamage");
        Assert.Equal((9, 1f, 10), (Data.coins, Data.playerPinkDamage, Data.upgrade1Price));
        Data.coins = 100000;
        Data.playerHp = 4;
        // HP 4 counts as the top level: no coins are taken and the price label reads MAX LVL.
        Host.Tap("BuyHp");
        Assert.Equal((100000, 4, 250), (Data.coins, Data.playerHp, Data.upgrade4Price));
        Assert.Equal("MAX LVL", Text("HpPrice"));

        foreach (var button in new[] { "BuyPinkDamage", "BuyBlueDamage", "BuyMiniShip", "BuyCoinDrop", "BuyCoinDrop", "BuyBullet" }) Host.Tap(button);
        Assert.Equal(new[] { 160, 160, 2100, 250, 410, 2450 }, new[] { Data.upgrade1Price, Data.upgrade2Price, Data.upgrade3Price, Data.upgrade4Price, Data.upgrade5Price, Data.upgrade6Price });
        // Each tap pays the price in force at that moment, so the two coin-drop taps pay 10 and
        // then 200.
        Assert.Equal(100000 - 10 - 10 - 500 - 10 - 200 - 750, Data.coins);
    }

    static (string rank, int coins) Rank(float clears, float missed, bool newBest)
    {
        Menu();
        PlayerPrefs.SetInt("HighScore", newBest ? 0 : 1000);
        Data.coins = 100;
        Host.Tap("Play");
        Engine.Frame();
        Data.coins += 10;
        Data.gameWaveClears = clears;
        Data.gameWaveMissed = missed;
        // Deactivating the ship ends the run, and the two frames let the results screen fill in
        // the Rank text.
        GameObject.FindWithTag("Player").SetActive(false);
        Frames(2);
        return (Text("Rank"), Data.coins);
    }

    [Fact]
    public void RankBandsFollowTheHighScoreAndTheWaveRatioAndPayOnTheRunsCoins()
    {
        // The run earns 10 coins on top of the 100 set before Play. The payouts expected for S, A,
        // B, C and F are 10, 7, 4, 1 and 0 of them.
        Assert.Equal(("S", 120), Rank(0, 0, true));
        Assert.Equal(("A", 117), Rank(3, 2, false));
        Assert.Equal(("B", 114), Rank(1, 2, true));
        Assert.Equal(("C", 111), Rank(2, 2, false));
        Assert.Equal(("F", 110), Rank(0, 3, false));
    }

    [Fact]
    public void EveryFifthWaveSpeedsEnemiesOnceAndABossHoldsSpawningUntilAllAreGone()
    {
        Still();
        Data.waveNumber = 5;
        Frames(3);
        // Wave 5 adds 0.125 to the speed only once across three frames. Wave 6 adds nothing and
        // wave 10 adds another 0.125.
        Assert.Equal(3.125f, Data.enemySpeed);
        Data.waveNumber = 6;
        Frames(2);
        Data.waveNumber = 10;
        Frames(2);
        Assert.Equal(3.25f, Data.enemySpeed);

        Spawner.enabled = true;
        Data.waveNumber = 15;
        Engine.Frame();
        var boss = Engine.ActiveObjects().First(g => g.name.Contains("Boss"));
        Frames(3);
        // The boss wave moves the count to 16. It stays there while the boss or any other wave is
        // alive and reaches 17 only once both are gone.
        Assert.Equal(16, Data.waveNumber);
        var wave = Spawn(Spawner.enemy1, 0, 2);
        Object.Destroy(boss);
        Frames(3);
        Assert.Equal(16, Data.waveNumber);
        Object.Destroy(wave);
        Frames(3);
        Assert.Equal(17, Data.waveNumber);
    }

    [Fact]
    public void EscapesWithinOneSecondCountAsOneMissedWave()
    {
        Still();
        Data.universalSpeed = 1;
        Spawn(Spawner.enemy1, 0, -5);
        Frames(45);
        Spawn(Spawner.enemy2, 0, -5);
        Frames(45);
        // Two escapes 45 frames apart count as one missed wave. A third escape after another 45
        // frames counts again.
        Assert.Equal(1f, Data.gameWaveMissed);
        Spawn(Spawner.enemy1, 0, -5);
        Frames(45);
        Assert.Equal(2f, Data.gameWaveMissed);
    }

    [Fact]
    public void HpPickupStopsAtFourAndAShieldStopsEnemiesAndBullets()
    {
        Still();
        var drops = Spawner.enemy1.transform.GetChild(0).gameObject.GetComponent<DestroyScript>();
        Vector3 at = Ship.transform.position;
        Data.playerHp = 4;
        Spawn(drops.HpPowerUP, at.x, at.y);
        Frames(2);
        Assert.Equal(4, Data.playerHp);

        Data.shielded = true;
        Spawn(Spawner.enemy1, at.x, at.y);
        Spawn(Spawner.boss1.GetComponent<Boss1ShootingScript>().bulletB, at.x, at.y);
        Frames(2);
        // While shielded, neither the enemy nor the boss bullet lowers HP, and one BossBullet
        // still remains.
        Assert.Equal((4, 1), (Data.playerHp, Count("BossBullet")));
    }
}
