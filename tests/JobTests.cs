using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

/// <summary>One short test for each thing a player does, through the scenes the example builds.</summary>
public class JobTests
{
    [Fact]
    public void LaunchSeedsDefaultsShowsTutorialThenLoadsSavedGame()
    {
        // A new file under the temp folder for each run, so no earlier save leaks in; it is
        // deleted once the relaunch has read it.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Host.Launch(file);
        Assert.Equal((0, 1f, 1f, 1, 0, 0, 1f), (Data.coins, Data.playerPinkDamage, Data.playerBlueDamage, Data.playerHp, Data.numberOfMiniShips, Data.numberOfBullets, Data.coinDrop));
        Assert.Equal(new[] { 10, 10, 500, 250, 10, 750 }, new[] { Data.upgrade1Price, Data.upgrade2Price, Data.upgrade3Price, Data.upgrade4Price, Data.upgrade5Price, Data.upgrade6Price });
        // AdTime must parse under the invariant culture and lie within a minute of now, so the
        // first launch stamps it with the current time.
        Assert.True(DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("AdTime"), CultureInfo.InvariantCulture) < TimeSpan.FromMinutes(1));
        Assert.True(Shown("TutorialPage1") && !Shown("MainMenu"));

        // Written straight into PlayerPrefs and saved, so the second Launch of the same file reads
        // them back as a returning player's save.
        PlayerPrefs.SetInt("Coins", 42);
        PlayerPrefs.SetFloat("PlayerWeapon1Damage", 3f);
        // An earlier build saved the ad cooldown in a German device's format.
        PlayerPrefs.SetString("AdTime", "13.12.2026 18:30:37");
        PlayerPrefs.Save();
        Host.Launch(file);
        File.Delete(file);
        // Saved keys win over the defaults, and upgrade6Price still comes out as 750.
        Assert.Equal((42, 3f, 750), (Data.coins, Data.playerPinkDamage, Data.upgrade6Price));
        // A day-first string cannot be read month-first, so the launch has to replace it; the
        // check expects a fresh invariant stamp close to now.
        Assert.True(DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("AdTime"), CultureInfo.InvariantCulture) < TimeSpan.FromMinutes(1));
        Assert.True(Shown("MainMenu") && !Shown("TutorialPage1"));
    }

    [Fact]
    public void EachMenuButtonShowsItsPanelAlone()
    {
        Menu();
        string[] panels = { "MainMenu", "Shop", "RewardedAd", "Reward", "TutorialPage1", "TutorialPage2" };
        // Back appears twice because it must work from both the shop and the free-coin panel.
        foreach (var (button, panel) in new[] { ("Upgrades", "Shop"), ("Back", "MainMenu"), ("Tutorial", "TutorialPage1"), ("Next", "TutorialPage2"), ("Close", "MainMenu"), ("FreeCoins", "RewardedAd"), ("Back", "MainMenu") })
        {
            Assert.True(Host.Tap(button));
            // Exactly one of the six panels is shown after each tap.
            Assert.Equal(new[] { panel }, panels.Where(Shown));
        }
    }

    [Fact]
    public void BuyingAnUpgradeChargesTheShownPriceAndResetWipesProgress()
    {
        Menu();
        Data.coins = 100;
        Host.Tap("Upgrades");
        Assert.Equal("10 c", Text("PinkDamagePrice"));
        Host.Tap("BuyPinkDamage");
        // One purchase: 10 coins spent leaves 90, pink damage goes from 1 to 2 and the next price
        // becomes 160.
        Assert.Equal((90, 2f, 160), (Data.coins, Data.playerPinkDamage, Data.upgrade1Price));
        // The purchase is saved at once, under keys whose names differ from the Data fields.
        Assert.Equal((90, 2f, 160), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetFloat("PlayerWeapon1Damage"), PlayerPrefs.GetInt("Upgrade1Price")));
        Assert.Equal(("Pink Damage \nLVL: 2", "160 c", "90 c"), (Text("PinkDamageLevel"), Text("PinkDamagePrice"), Text("Coins")));
        Assert.Equal(2f, Find("PinkDamageBar").GetComponent<UnityEngine.UI.Slider>().value);

        // Reset restores the defaults, deletes the saved keys and redraws the shop texts, as the
        // coin-drop price shows.
        Host.Tap("Reset");
        Assert.Equal((0, 1f, 10), (Data.coins, Data.playerPinkDamage, Data.upgrade1Price));
        Assert.False(PlayerPrefs.HasKey("Coins"));
        Assert.Equal("10 c", Text("CoinDropPrice"));
    }

    [Fact]
    public void RewardedAdWaitsForAdTimeThenPaysFourHundredCoins()
    {
        // The first launch seeds AdTime on a Thai calendar; the player then switches the device to
        // another language.
        var culture = CultureInfo.CurrentCulture;
        // th-TH formats dates with the Thai Buddhist calendar, whose years run 543 ahead of the
        // Gregorian ones.
        CultureInfo.CurrentCulture = new CultureInfo("th-TH");
        Menu();
        CultureInfo.CurrentCulture = culture;
        string firstLaunch = PlayerPrefs.GetString("AdTime");
        // A stamp five minutes ahead hides the free-coin button on the next frame.
        PlayerPrefs.SetString("AdTime", DateTime.Now.AddMinutes(5).ToString(CultureInfo.InvariantCulture));
        Engine.Frame();
        Assert.False(Shown("FreeCoins"));
        // The Thai-written stamp must count as already passed and bring the button back; read
        // naively, its year would lie 543 years in the future.
        PlayerPrefs.SetString("AdTime", firstLaunch);
        Engine.Frame();
        Assert.True(Host.Tap("FreeCoins"));
        Assert.True(Host.Tap("Watch"));
        Assert.Equal((400, 400), (Data.coins, PlayerPrefs.GetInt("Coins")));
        var next = Convert.ToDateTime(PlayerPrefs.GetString("AdTime"), CultureInfo.InvariantCulture) - DateTime.Now;
        // The next ad is allowed about two hours later; 118 to 120 minutes leaves slack for the
        // time the test itself takes.
        Assert.InRange(next.TotalMinutes, 118, 120);
        Assert.True(Shown("Reward") && !Shown("RewardedAd"));
    }

    [Fact]
    public void PlayStartsTheGameWithSavedMiniShipsAndTheFirstWaveDescends()
    {
        Menu();
        // Set before Play, so the test shows that starting a game takes its mini-ship count from
        // Data and resets the speed to 1.
        Data.numberOfMiniShips = 2;
        Data.universalSpeed = 0;
        Host.Tap("Play");
        Engine.Frame();
        Assert.Equal("MainGameScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Data.universalSpeed);
        Assert.Equal(2, Count("MiniShip"));
        Assert.Equal(1, Data.waveNumber);
        var enemy = GameObject.FindWithTag("Enemy");
        float y = enemy.transform.position.y;
        // 30 frames is half a second, so a fall of 1.4 to 1.6 units means about 3 units per second
        // at speed 1.
        Frames(30);
        Assert.InRange(y - enemy.transform.position.y, 1.4f, 1.6f);
    }

    [Fact]
    public void FingerSteersTheShipAndTwoFingersSwitchItsColour()
    {
        Menu();
        Data.numberOfMiniShips = 1;
        Host.Tap("Play");
        Input.SetTouches(new Vector2(810, 480));
        Engine.Frame();
        // With orthographicSize 5 a pixel is 10/1920 of a unit, so this point lies 270 px ≈ 1.406
        // units right of the camera and 480 px = 2.5 units below it.
        var world = Camera.main.ScreenToWorldPoint(new Vector3(810, 480, 0));
        var ship = GameObject.FindWithTag("Player");
        Assert.Equal(world.x, ship.transform.position.x, 3);
        // The ship sits 0.3 units above the finger, checked to three decimal places.
        Assert.Equal(world.y + 0.3f, ship.transform.position.y, 3);
        Assert.Equal("ShipPink", ship.GetComponent<SpriteRenderer>().sprite.name);

        // Two fingers for one frame and then none; the colour switches on that gesture.
        Input.SetTouches(new Vector2(540, 480), new Vector2(700, 480));
        Engine.Frame();
        Input.SetTouches();
        Engine.Frame();
        Assert.True(Data.blackOrWhiteMode);
        Assert.Equal("ShipBlue", ship.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("MiniShipBlue", ship.transform.GetChild(5).gameObject.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void ShipFiresItsColourWithOneMoreBulletPerLevelAndMiniShipsFireToo()
    {
        Menu();
        Data.numberOfBullets = 2;
        Data.numberOfMiniShips = 1;
        Host.Tap("Play");
        Engine.Frame();
        // Level 2 gives three pink shots, one more than the level, and the single mini ship fires
        // one of its own.
        Assert.Equal((3, 1), (Count("PinkBullet"), Count("MiniShipPinkBullet")));
        Data.blackOrWhiteMode = true;
        Frames(20);
        Assert.Equal((3, 1), (Count("BlueBullet"), Count("MiniShipBlueBullet")));
    }

    [Fact]
    public void MatchingShotsTakeHpAndAKillScoresAndDropsACoinAndAnExplosion()
    {
        Still();
        var wave = Spawn(Spawner.enemy1, 0, 2);
        var enemy = wave.transform.GetChild(1).gameObject;
        Shoot("PinkBullet", enemy.transform.position);
        // One matching pink hit leaves the health bar at 0.35.
        Assert.Equal(0.35f, Bar(enemy), 3);
        float score = Data.gameScore;
        Shoot("PinkBullet", enemy.transform.position);
        Engine.Frame();
        // Comparing to null works here because the stub's == treats a destroyed object as null.
        Assert.True(enemy == null);
        Assert.InRange(Data.gameScore - score, 5f, 5.2f);
        Assert.True(Count("Coin") >= 1);
        Assert.Equal(1, Count("PinkExplosion"));
    }

    [Fact]
    public void TouchingACoinBanksItAndTheMagnetPullsCoinsToTheShip()
    {
        Still();
        Spawn(Spawner.enemy1.transform.GetChild(0).gameObject.GetComponent<DestroyScript>().coin, Ship.transform.position.x, Ship.transform.position.y);
        Frames(2);
        Assert.Equal((1, 0), (Data.coins, Count("Coin")));

        var coin = Spawn(Spawner.enemy1.transform.GetChild(0).gameObject.GetComponent<DestroyScript>().coin, 2, 3);
        // Two units right and three up, with no magnet, the coin is still there after a second.
        Frames(60);
        Assert.True(coin != null);
        Data.coinMagnet = true;
        Frames(60);
        Assert.Equal(2, Data.coins);
    }

    [Fact]
    public void AnEscapedWaveCountsMissedAndAClearedWavePaysAndShowsTheBanner()
    {
        Still();
        Data.universalSpeed = 1;
        Spawn(Spawner.enemy1, 0, -5);
        // At speed 1, a wave started at y = -5 leaves play within a second and counts as missed,
        // with no clear and no banner.
        Frames(60);
        Assert.Equal((1f, 0f, false), (Data.gameWaveMissed, Data.gameWaveClears, Shown("WaveClear")));

        Data.universalSpeed = 0;
        // Speed 0 freezes the wave, and damage 10 makes one pink shot per enemy enough.
        Data.playerPinkDamage = 10;
        var wave = Spawn(Spawner.enemy1, 0, 2);
        // Positions are copied into a list first, because shooting destroys the enemies being
        // read.
        foreach (var enemy in Enumerable.Range(0, 3).Select(i => wave.transform.GetChild(i).position).ToList()) Shoot("PinkBullet", enemy);
        Frames(2);
        Assert.Equal((1f, 2), (Data.gameWaveClears, Data.coins));
        Assert.True(Shown("WaveClear"));
    }

    [Fact]
    public void WaveFifteenBringsABossWhoseGunsShieldItAndBoss2DiesWithItsPartsAndStopsFiring()
    {
        Still(4);
        Spawner.enabled = true;
        Data.waveNumber = 15;
        Engine.Frame();
        // One frame from wave 15 moves to 16 and brings exactly one boss of either kind.
        Assert.Equal(16, Data.waveNumber);
        Assert.Single(Engine.ActiveObjects(), g => g.name.EndsWith("Boss1") || g.name.EndsWith("Boss2"));
        Spawner.enabled = false;
        // The spawned boss is removed, so only the bosses placed by hand are counted below.
        foreach (var g in Engine.ActiveObjects().Where(g => g.name.Contains("Boss")).ToList()) Object.Destroy(g);

        var boss = Spawn(Spawner.boss1, 0, 2).GetComponent<Boss1DestroyScript>();
        Engine.Frame();
        float bodyHp = boss.bossHP;
        Shoot("PinkBullet", boss.transform.position);
        // While its guns stand, a hit on the body leaves its HP unchanged.
        Assert.Equal(bodyHp, boss.bossHP);
        Data.playerPinkDamage = 1000;
        foreach (var gun in new[] { boss.leftGun, boss.rightGun, boss.leftGunback, boss.rightGunBack }) Shoot("PinkBullet", gun.transform.position);
        Shoot("PinkBullet", boss.transform.position);
        Engine.Frame();
        Assert.Equal(0f, boss.bossHP);
        Assert.Equal(6, Count("Coin"));

        var boss2 = Spawn(Spawner.boss2, 0, 2).GetComponent<Boss2Destroy>();
        Engine.Frame();
        Data.playerBlueDamage = 1000;
        foreach (var part in new[] { boss2.part1, boss2.part2, boss2.part3 }) Shoot("BlueBullet", part.transform.position);
        Frames(2);
        // Boss2 falls once all three parts are gone, adding six coins for twelve in all and one
        // blue explosion.
        Assert.Equal(12, Count("Coin"));
        Assert.Equal(1, Count("BlueBossExplosion"));
        // 250 frames is a little over four seconds; by then the boss2 object is gone and no homing
        // bullets remain.
        Frames(250);
        Assert.True(boss2 == null);
        Assert.Equal(0, Count("HomingBullet"));
    }

    [Fact]
    public void TheCameraShakesDuringBoss1sEntranceAndSettlesAfter()
    {
        Still();
        var rest = Camera.main.transform.position;
        Spawn(Spawner.boss1, 0, 6);
        // A second and a half into the entrance, the camera must be away from its rest position.
        Frames(90);
        Assert.True(Data.cameraShake);
        Assert.NotEqual((rest.x, rest.y), (Camera.main.transform.position.x, Camera.main.transform.position.y));
        Frames(120);
        Assert.Equal((rest.x, rest.y), (Camera.main.transform.position.x, Camera.main.transform.position.y));
    }

    [Fact]
    public void EachPowerUpTakesEffectAndATimedOneShowsItsTimerUntilItEnds()
    {
        Still();
        var drops = Spawner.enemy1.transform.GetChild(0).gameObject.GetComponent<DestroyScript>();
        Vector3 at = Ship.transform.position;
        Spawn(drops.HpPowerUP, at.x, at.y);
        Spawn(drops.damagePowerUp, at.x, at.y);
        Spawn(drops.shieldPowerUp, at.x, at.y);
        Spawn(drops.timeStopPowerUp, at.x, at.y);
        Spawn(drops.coinMagnetpowerUp, at.x, at.y);
        Spawn(drops.rainbowCoin, at.x, at.y);
        Frames(2);
        // From defaults of 1: one more HP, and each damage multiplied by 1.2.
        Assert.Equal((2, 1.2f, 1.2f), (Data.playerHp, Data.playerPinkDamage, Data.playerBlueDamage));
        Assert.True(Data.shielded && Data.timeSlow && Data.coinMagnet && Data.rainbowMode);
        // The time-stop pickup halves the shared speed.
        Assert.Equal(0.5f, Data.universalSpeed);
        Assert.True(Shown("ClockIcon") && Shown("ShieldIcon") && Shown("MagnetIcon") && Shown("RainbowIcon"));
        Assert.StartsWith("9:", Text("ClockTimer"));
        // Ten seconds, long enough for every timed effect to run out.
        Frames(60 * 10);
        Assert.False(Data.timeSlow || Data.shielded || Data.coinMagnet || Data.rainbowMode);
        Assert.Equal(1f, Data.universalSpeed);
        Assert.False(Shown("ClockIcon") || Shown("ClockTimer"));
    }

    [Fact]
    public void LosingTheLastHpShowsGameOverSavesAndRestartOrMenuStartClean()
    {
        Still();
        // Two HP, so the enemy collision costs one and the boss bullet costs the last.
        Data.playerHp = 2;
        var wave = Spawn(Spawner.enemy1, Ship.transform.position.x, Ship.transform.position.y);
        Frames(2);
        Assert.Equal(1, Data.playerHp);
        Object.Destroy(wave);
        Spawn(Spawner.boss1.GetComponent<Boss1ShootingScript>().bulletB, Ship.transform.position.x, Ship.transform.position.y);
        Frames(2);
        Assert.Equal(0, Data.playerHp);
        Assert.False(Ship.activeSelf);
        Assert.True(Shown("GameOver"));
        int score = (int)Data.gameScore;
        Assert.Equal(("Score " + score + "pt", "Best " + score + "pt", "S"), (Text("FinalScore"), Text("Best"), Text("Rank")));
        Assert.Equal((score, 1), (PlayerPrefs.GetInt("HighScore"), PlayerPrefs.GetInt("NumberOfGamesPlayed")));
        Assert.Equal(Data.coins, PlayerPrefs.GetInt("Coins"));

        Host.Tap("Restart");
        // Restart's scene load runs at the end of this frame, so the checks after it see a fresh
        // MainGameScene.
        Engine.Frame();
        Assert.Equal(("MainGameScene", 1, 1f, 1), (SceneManager.GetActiveScene().name, Data.playerHp, Data.universalSpeed, Data.waveNumber));
        Assert.True(GameObject.FindWithTag("Player").activeSelf && !Shown("GameOver"));
        Assert.True(Data.gameScore < 1);

        Data.gameWaveMissed = 3;
        Data.rainbowMode = true;
        // Deactivating the player ends the run, as the ship's deactivation did on death above.
        GameObject.FindWithTag("Player").SetActive(false);
        Engine.Frame();
        Host.Tap("MainMenu");
        // Going to the menu clears the run's state: wave, missed count and rainbow mode.
        Assert.Equal(("MainUIScene", 0, 0f, false), (SceneManager.GetActiveScene().name, Data.waveNumber, Data.gameWaveMissed, Data.rainbowMode));
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void LaunchShowsTheBannerWhenAdsAreReadyAndEveryFifthGameOverShowsAVideo()
    {
        var output = new StringWriter();
        var console = Console.Out;
        // Captured because the ad stub reports each show through Debug.Log, which writes to the
        // console.
        Console.SetOut(output);
        try
        {
            Game();
            Assert.Contains("Ad shown: banner", output.ToString());
            // Three games played: the next game over makes four, which shows no video.
            Data.numberOfGamesPlayed = 3;
            Ship.SetActive(false);
            Frames(2);
            Assert.DoesNotContain("Ad shown: video", output.ToString());
            Host.Tap("Restart");
            Engine.Frame();
            GameObject.FindWithTag("Player").SetActive(false);
            Frames(2);
            // The game over after the restart is the fifth, and it shows exactly one video.
            Assert.Equal(5, Data.numberOfGamesPlayed);
            Assert.Single(output.ToString().Split('\n'), l => l == "Ad shown: video");
        }
        finally
        {
            // Restored even when an assertion fails, so later tests write to the real console.
            Console.SetOut(console);
        }
    }
}
