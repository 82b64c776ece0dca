/*
 * Builds MainUIScene and MainGameScene in code so that Host can load them by name. Register maps
 * each name to a builder method, and Host.Launch calls it just before loading MainUIScene. Each
 * builder creates GameObjects through small helpers such as Make, Body and Panel, adds the game's
 * components and fills their public fields with the objects it just made, so one prefab or panel
 * can be handed to several components. MainGameScene first makes its templates under an inactive
 * Prefabs root, then the camera, background, ship, spawner and a Canvas that ties HUD objects to
 * the game managers.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does what Unity's scene files do: creates MainUIScene's and MainGameScene's objects with the
/// game's components and wires their public fields. Prefabs sit under an inactive parent so that
/// only their copies run. UI lives under a root named Canvas.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Has to run before SceneManager.LoadScene is asked for either name; Host.Launch calls it
    /// right before it loads MainUIScene.
    /// </summary>
    public static void Register()
    {
        SceneManager.RegisterScene("MainUIScene", MainUIScene);
        SceneManager.RegisterScene("MainGameScene", MainGameScene);
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are offsets from the parent; with no
    /// parent they are world coordinates. z is left at 0, which is why the camera sets its own z
    /// afterwards. The default tag is "Untagged", so only objects given a tag here are found by tag
    /// lookups such as CoinScript's search for "Player".
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// The active flag is set after parenting, and an inactive panel keeps its whole subtree
    /// inactive; MainMenu is the only panel created active in MainUIScene, and Prefabs and GameOver
    /// start inactive in MainGameScene.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool active)
    {
        var g = Make(name, parent);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Host.Screen prints a Text as "Name: text" with its line breaks turned into spaces.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Host.Tap matches this GameObject name, so these names are the words typed after "tap".
    /// "Back" is used on several panels, and Tap takes the first visible object with that name.
    /// </summary>
    static GameObject Button(string name, GameObject parent, UnityAction onClick)
    {
        var g = Make(name, parent);
        g.AddComponent<Button>().onClick.AddListener(onClick);
        return g;
    }

    /// <summary>
    /// Host.Screen prints a slider as its name followed by value/maxValue through F, so a value of
    /// 2.5 out of 5 shows as "2.5/5".
    /// </summary>
    static Slider Bar(string name, GameObject parent) => Make(name, parent).AddComponent<Slider>();

    /// <summary>A visible, touchable object: a blank sprite of its own name and a box collider.</summary>
    static GameObject Body(string name, GameObject parent, float x, float y, float width, float height, string tag = "Untagged")
    {
        var g = Make(name, parent, x, y, tag);
        // The sprite takes the object's name, so Host.Describe adds no sprite name unless the
        // object is renamed later, as the chest enemy is.
        g.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return g;
    }

    /// <summary>
    /// Returns the same object so that calls can nest, as in Moving(Body(...)).
    /// </summary>
    static GameObject Moving(GameObject g)
    {
        g.AddComponent<Rigidbody2D>();
        return g;
    }

    static void MainUIScene()
    {
        // DataManager.Awake keeps the first instance and destroys any later copy, so when this
        // scene is built again the copy made here removes itself and the running counters survive.
        // Host.Launch clears DataManager.instance first, so a fresh launch keeps this one.
        Make("DataManager").AddComponent<DataManager>();
        var scripts = Make("MenuScripts");
        scripts.AddComponent<StartUpScript>();
        // An unparented root named "Canvas" is what Host.Canvas walks up to, so every panel below
        // it counts as UI for Host.Tap and Host.Screen.
        var canvas = Make("Canvas");
        var mainUI = Panel("MainMenu", canvas, true);
        var upgradeUI = Panel("Shop", canvas, false);
        var rewardedADcanvas = Panel("RewardedAd", canvas, false);
        var rewardUI = Panel("Reward", canvas, false);
        var tutorialUI1 = Panel("TutorialPage1", canvas, false);
        var tutorialUI2 = Panel("TutorialPage2", canvas, false);

        // The chained assignments give FirstTimeStartup and MainMenuSceneManager the very same six
        // panel objects, so both switch the same panels.
        var first = scripts.AddComponent<FirstTimeStartup>();
        var menu = scripts.AddComponent<MainMenuSceneManager>();
        first.mainUI = menu.mainUI = mainUI;
        first.upgradeUI = menu.upgradeUI = upgradeUI;
        first.rewardedADcanvas = menu.rewardedADcanvas = rewardedADcanvas;
        first.rewardUI = menu.rewardUI = rewardUI;
        first.tutorialUI1 = menu.tutorialUI1 = tutorialUI1;
        first.tutorialUI2 = menu.tutorialUI2 = tutorialUI2;

        // Each listener is bound now to a method of the MainMenuSceneManager created above.
        Button("Play", mainUI, menu.LoadGameScene);
        Button("Upgrades", mainUI, menu.LoadUpgradeUI);
        Button("Tutorial", mainUI, menu.LoadTutorialUI);
        // The FreeCoins button object is also what AdButtonManager receives.
        scripts.AddComponent<AdButtonManager>().button = Button("FreeCoins", mainUI, menu.RewardedAdButton);

        var shop = scripts.AddComponent<UpgradeScript>();
        var text = scripts.AddComponent<UpgradeText>();
        var slider = scripts.AddComponent<UpgradeSlider>();
        // ShopRow writes straight into the UpgradeText and UpgradeSlider fields through out, so
        // this call fills upgradeText1, upgradePrice1 and pinkSlider, and its buy button calls
        // DamageUpgrade1.
        ShopRow(upgradeUI, "PinkDamage", shop.DamageUpgrade1, out text.upgradeText1, out text.upgradePrice1, out slider.pinkSlider);
        ShopRow(upgradeUI, "BlueDamage", shop.Upgrade2, out text.upgradeText2, out text.upgradePrice2, out slider.blueSlider);
        ShopRow(upgradeUI, "MiniShip", shop.Upgrade3, out text.upgradeText3, out text.upgradePrice3, out slider.miniShipSlider);
        ShopRow(upgradeUI, "Hp", shop.Upgrade4, out text.upgradeText4, out text.upgradePrice4, out slider.hpSLider);
        ShopRow(upgradeUI, "CoinDrop", shop.Upgrade5, out text.upgradeText5, out text.upgradePrice5, out slider.coinDropSlider);
        ShopRow(upgradeUI, "Bullet", shop.Upgrade6, out text.upgradeText6, out text.upgradePrice6, out slider.bulletSlider);
        text.currentCoins = Label("Coins", upgradeUI);
        Button("Reset", upgradeUI, shop.ResetPlayerPrefs);
        Button("Back", upgradeUI, menu.LoadMainUI);

        // RwardedAD gets the same RewardedAd and Reward panels that the two menu controllers hold.
        var rewarded = scripts.AddComponent<RwardedAD>();
        rewarded.rewardUI = rewardUI;
        rewarded.canvasAD = rewardedADcanvas;
        Label("Offer", rewardedADcanvas, "Watch a video for 400 coins");
        Button("Watch", rewardedADcanvas, rewarded.ShowRewardedAd);
        Button("Back", rewardedADcanvas, menu.LoadMainUI);
        Label("Thanks", rewardUI, "You got 400 coins");
        Button("Back", rewardUI, menu.LoadMainUI);
        Label("Help", tutorialUI1, "Drag one finger to steer the ship. It fires by itself.");
        Button("Next", tutorialUI1, menu.LoadNextTutorialPage);
        Label("Help", tutorialUI2, "Tap with two fingers to switch pink and blue: only the matching colour hurts an enemy.");
        Button("Close", tutorialUI2, menu.LoadMainUI);

        scripts.AddComponent<InitializingAds>();
        scripts.AddComponent<BannerAd>();
    }

    /// <summary>One upgrade in the shop: its level, price, bar and buy button.</summary>
    static void ShopRow(GameObject panel, string name, UnityAction buy, out Text level, out Text price, out Slider bar)
    {
        // Names are built from the row name: "Hp" gives HpLevel, HpPrice, HpBar and a button
        // BuyHp, the name Host.Tap expects.
        level = Label(name + "Level", panel);
        price = Label(name + "Price", panel);
        bar = Bar(name + "Bar", panel);
        Button("Buy" + name, panel, buy);
    }

    static void MainGameScene()
    {
        var prefabs = Panel("Prefabs", null, false);
        // Drops is filled before any wave or boss exists, because their builders copy these
        // references into each enemy's destroy component.
        var drops = new Drops
        {
            coin = Coin(prefabs),
            rainbowCoin = PowerUp<rainbowPowerUpScript>(prefabs, "RainbowCoin"),
            hp = PowerUp<HPPowerUP>(prefabs, "HpPowerUp"),
            shield = PowerUp<shieldPowerUp>(prefabs, "ShieldPowerUp"),
            timeSlow = PowerUp<TimeSlowPowerUp>(prefabs, "TimeSlowPowerUp"),
            magnet = PowerUp<coinMagnetPowerUp>(prefabs, "CoinMagnetPowerUp"),
            damage = PowerUp<DamagePowerUp>(prefabs, "DamagePowerUp"),
            pinkExplosion = Explosion(prefabs, "PinkExplosion"),
            blueExplosion = Explosion(prefabs, "BlueExplosion"),
            pinkBossExplosion = Explosion(prefabs, "PinkBossExplosion"),
            blueBossExplosion = Explosion(prefabs, "BlueBossExplosion"),
        };
        // The circle shot and the three bursts are made before Shot, which captures them.
        var circleShot = CircleShot(prefabs);
        var pinkBurst = Burst(prefabs, "PinkBurst");
        var blueBurst = Burst(prefabs, "BlueBurst");
        var rainbowBurst = Burst(prefabs, "RainbowBurst");
        // Player and escort shots use EnemyBulletMovement with a speed of -10, the opposite sign
        // to the 5 that EnemyShot gives enemy bullets. A rainbow shot gets BulletRainBowParticle
        // and returns early, so it never gets BulletParticaleScript, and isBlue only matters for
        // the other two.
        GameObject Shot(string name, string tag, bool isBlue, bool rainbow)
        {
            var bullet = Moving(Body(name, prefabs, 0, 0, 0.15f, 0.4f, tag));
            bullet.AddComponent<EnemyBulletMovement>().speed = -10f;
            if (rainbow)
            {
                bullet.AddComponent<BulletRainBowParticle>().impactParticleBurstRainBow = rainbowBurst;
                return bullet;
            }
            var particles = bullet.AddComponent<BulletParticaleScript>();
            particles.isBlue = isBlue;
            particles.impactParticleBurstPink = pinkBurst;
            particles.impactParticleBurstBlue = blueBurst;
            return bullet;
        }

        // Make puts it at the origin; the world position is then overwritten with z -10, and
        // CameraShake records that position in its Start as the place to return to.
        var camera = Make("MainCamera", null, 0, 0, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraShake>();

        // The template is 6 wide and 65 tall and stays under the inactive Prefabs root; the
        // Instantiate call below makes the one copy that runs, at z 1.
        var background = Moving(Body("Background", prefabs, 0, 0, 6, 65, "Background"));
        background.AddComponent<BackgroundMovement>();
        Object.Instantiate(background, new Vector3(0, 0, 1), Quaternion.identity);
        // The spawner holds the template, not the running copy, so whatever it copies comes from
        // the inactive prefab.
        var spawner = Make("BackgroundSpawner", null, 0, -33);
        spawner.AddComponent<BoxCollider2D>().size = new Vector2(6, 0.2f);
        spawner.AddComponent<backgroundSpawn>().background = background;
        // The box spans x -4 to 4 and y 0.75 ± 7.25, that is -6.5 to 8, which encloses the ship's
        // start at -3.5 and the SpawnPoint at 6.5.
        var boundary = Make("Boundary", null, 0, 0.75f);
        boundary.AddComponent<BoxCollider2D>().size = new Vector2(8, 14.5f);
        boundary.AddComponent<ExitGameAreaScript>();

        // A root object tagged "Player", which is how CoinScript finds the ship.
        var ship = Moving(Body("Ship", null, 0, -3.5f, 0.8f, 0.8f, "Player"));
        var move = ship.AddComponent<PlayerMoveScript>();
        move.sprite1 = new Sprite("ShipPink");
        move.sprite2 = new Sprite("ShipBlue");
        move.sprite3 = new Sprite("ShipRainbow");
        var shooting = ship.AddComponent<PlayerShootingScript>();
        // Each colour is a separate prefab with its own tag.
        shooting.bulletB = Shot("PinkBullet", "PlayerProjectilePink", false, false);
        shooting.bulletW = Shot("BlueBullet", "PlayerProjectileBlue", true, false);
        shooting.bulletR = Shot("RainbowBullet", "PlayerProjectileRainbow", false, true);
        // The muzzles are children of the ship: the main one 0.5 above it, then pairs at ±0.25 and
        // ±0.5, each pair lower than the one inside it.
        shooting.bulletPos = Make("Muzzle", ship, 0, 0.5f).transform;
        shooting.extraBullet1 = Make("Muzzle1", ship, -0.25f, 0.35f).transform;
        shooting.extraBullet2 = Make("Muzzle2", ship, 0.25f, 0.35f).transform;
        shooting.extraBullet3 = Make("Muzzle3", ship, -0.5f, 0.2f).transform;
        shooting.extraBullet4 = Make("Muzzle4", ship, 0.5f, 0.2f).transform;
        // One set of escort shot prefabs is shared by all four mini ships.
        var miniPink = Shot("MiniShipPinkBullet", "MiniShipProjectilePink", false, false);
        var miniBlue = Shot("MiniShipBlueBullet", "MiniShipProjectileBlue", true, false);
        var miniRainbow = Shot("MiniShipRainbowBullet", "MiniShipProjectileRainbow", false, true);
        var miniShips = new GameObject[4];
        // Each row is an (x, y) offset from the ship: an inner pair at ±0.9, -0.3 and an outer
        // pair at ±1.5, -0.6. Row i places mini ship i and fixes its slot in the fields filled
        // below.
        float[,] places = { { -0.9f, -0.3f }, { 0.9f, -0.3f }, { -1.5f, -0.6f }, { 1.5f, -0.6f } };
        for (int i = 0; i < 4; i++)
        {
            // All four share the name MiniShip, so Host.Screen puts them on one line when they are
            // listed. The SpriteRenderer gets no sprite here; PlayerMiniShipColorSwitch holds the
            // three sprites.
            var mini = miniShips[i] = Make("MiniShip", ship, places[i, 0], places[i, 1]);
            mini.AddComponent<SpriteRenderer>();
            var gun = mini.AddComponent<MiniShipShooting>();
            gun.bulletB = miniPink;
            gun.bulletW = miniBlue;
            gun.bulletR = miniRainbow;
            gun.bulletPos = Make("MiniShipMuzzle", mini, 0, 0.3f).transform;
            var colours = mini.AddComponent<PlayerMiniShipColorSwitch>();
            colours.pinkSprite = new Sprite("MiniShipPink");
            colours.blueSprite = new Sprite("MiniShipBlue");
            colours.RainbowSprite = new Sprite("MiniShipRainbow");
        }
        // DamageIndicator and ActivateMiniShipsScript receive the mini ships in the order of
        // places, so slot 1 is the inner left escort and slot 3 the outer left one.
        var indicator = ship.AddComponent<DamageIndicator>();
        indicator.spriteRenderer1 = miniShips[0].GetComponent<SpriteRenderer>();
        indicator.spriteRenderer2 = miniShips[1].GetComponent<SpriteRenderer>();
        indicator.spriteRenderer3 = miniShips[2].GetComponent<SpriteRenderer>();
        indicator.spriteRenderer4 = miniShips[3].GetComponent<SpriteRenderer>();
        var escort = ship.AddComponent<ActivateMiniShipsScript>();
        escort.ship1 = miniShips[0];
        escort.ship2 = miniShips[1];
        escort.ship3 = miniShips[2];
        escort.ship4 = miniShips[3];
        // The shield is a child of the ship with a sprite and no collider.
        var shield = Make("Shield", ship);
        shield.AddComponent<SpriteRenderer>().sprite = new Sprite("Shield");
        shield.AddComponent<playerShieldFlashing>();

        var spawn = Make("SpawnManager");
        spawn.AddComponent<enemySpeed>();
        var spawnManager = spawn.AddComponent<SpawnManager>();
        // The spawn point sits 6.5 above the SpawnManager object.
        spawnManager.spawntransform = Make("SpawnPoint", spawn, 0, 6.5f).transform;
        // Each tuple is (x, y, isBlue) relative to the wave parent. PinkWave puts three pink
        // enemies 1.2 apart on one row, MixedWave puts a blue one between two pinks, and VWave
        // raises the outer pair to y 1 so the centre enemy sits lowest.
        spawnManager.enemy1 = Wave(prefabs, drops, "PinkWave", (-1.2f, 0f, false), (0f, 0f, false), (1.2f, 0f, false));
        spawnManager.enemy2 = Wave(prefabs, drops, "BlueWave", (-1.2f, 0f, true), (0f, 0f, true), (1.2f, 0f, true));
        spawnManager.enemy3 = Wave(prefabs, drops, "MixedWave", (-1.2f, 0f, false), (0f, 0f, true), (1.2f, 0f, false));
        spawnManager.enemy4 = Wave(prefabs, drops, "PairsWave", (-1.5f, 0.5f, true), (-0.5f, 0f, false), (0.5f, 0f, true), (1.5f, 0.5f, false));
        spawnManager.enemy5 = Wave(prefabs, drops, "VWave", (-1.6f, 1f, false), (-0.8f, 0.5f, true), (0f, 0f, false), (0.8f, 0.5f, true), (1.6f, 1f, false));
        spawnManager.explodingEnemy1 = ExplodingWave(prefabs, drops, circleShot);
        spawnManager.chest = Wave(prefabs, drops, "ChestWave", (0f, 0f, false));
        // The chest wave's only child is its single enemy, which is renamed here; its sprite keeps
        // the name PinkEnemy, so Host.Describe prints that after the chest's position.
        spawnManager.chest.transform.GetChild(0).gameObject.name = "Chest";
        var bossBullet = EnemyShot(prefabs, "BossBullet");
        var bossCentreShot = EnemyShot(prefabs, "BossCentreShot");
        // The centre shot also carries shootExplode, which points at the same circle shot template
        // that the exploding enemy uses.
        bossCentreShot.AddComponent<shootExplode>().circleBullet = circleShot;
        // The homing bullet is untagged and moves by Boss2BulletMovement, not EnemyBulletMovement.
        var homingBullet = Moving(Body("HomingBullet", prefabs, 0, 0, 0.2f, 0.2f));
        homingBullet.AddComponent<Boss2BulletMovement>();
        homingBullet.AddComponent<EnemyBulletDestroyScript>();
        // Both colours of each boss share one set of bullet prefabs; boss2 is the blue variant and
        // boss2Pink the pink one.
        spawnManager.boss1 = Boss1(prefabs, false, bossBullet, bossCentreShot, drops);
        spawnManager.boss1Blue = Boss1(prefabs, true, bossBullet, bossCentreShot, drops);
        spawnManager.boss2 = Boss2(prefabs, true, homingBullet, drops);
        spawnManager.boss2Pink = Boss2(prefabs, false, homingBullet, drops);

        // This is also an unparented root named Canvas, so the HUD shows as UI in Host.Screen,
        // while the rest of the scene is listed only for objects with a particle system or an
        // enabled, visible sprite.
        var canvas = Make("Canvas");
        var manager = Make("GameManager");
        manager.AddComponent<GameStart>();
        var game = manager.AddComponent<GameSceneManager>();
        game.Player = ship;
        // Plain objects with no component, so Host.Screen lists them by name alone.
        game.HP1 = Make("HP1", canvas);
        game.HP2 = Make("HP2", canvas);
        game.HP3 = Make("HP3", canvas);
        game.HP4 = Make("HP4", canvas);
        game.coinText = Label("Coins", canvas);
        // Host.Screen prints TextMeshProUGUI text as it is, without replacing line breaks.
        game.GameScoreText = Make("Score", canvas).AddComponent<TextMeshProUGUI>();
        var powerUps = manager.AddComponent<PowerUpUI>();
        var timers = manager.AddComponent<PowerUpTimer>();
        // PowerUpUI and PowerUpTimer are given the same icon and timer objects by chained
        // assignment; the labels are passed as .gameObject because these fields hold GameObjects.
        timers.shieldImage = powerUps.shieldPowerUp = Make("ShieldIcon", canvas);
        timers.shieldText = powerUps.shieldTimer = Label("ShieldTimer", canvas).gameObject;
        timers.magnetImage = powerUps.magnetPowerUp = Make("MagnetIcon", canvas);
        timers.magnetText = powerUps.magnetTimer = Label("MagnetTimer", canvas).gameObject;
        timers.rainbowImage = powerUps.rainBowPowerUp = Make("RainbowIcon", canvas);
        timers.rainbowText = powerUps.rainBowTimer = Label("RainbowTimer", canvas).gameObject;
        timers.clockImage = powerUps.clockPowerUp = Make("ClockIcon", canvas);
        timers.clockText = powerUps.clockTimer = Label("ClockTimer", canvas).gameObject;
        var banner = manager.AddComponent<waveClear>();
        banner.waveClearImage = Make("WaveClearBanner", canvas);
        banner.waveClearText = Label("WaveClear", canvas, "Wave cleared!").gameObject;
        // GameOver starts inactive, so its labels and its Restart and MainMenu buttons stay out of
        // Host.Screen and Host.Tap until it is switched on.
        var gameOver = game.gameOverUI = Panel("GameOver", canvas, false);
        game.currentGameScoreText = Label("FinalScore", gameOver);
        game.HighScoreText = Label("Best", gameOver);
        var ranking = manager.AddComponent<GameRanking>();
        ranking.player = ship;
        ranking.rankingText = Label("Rank", gameOver);
        ranking.coinsMultiplierText = Label("CoinBonus", gameOver);
        Button("Restart", gameOver, game.RestartGame);
        Button("MainMenu", gameOver, game.LoadMainMenu);
        manager.AddComponent<ShowAd>().player = ship;
    }

    /// <summary>
    /// Bundles the shared drop and explosion templates, so the wave and boss builders take one
    /// argument instead of eleven.
    /// </summary>
    class Drops
    {
        public GameObject coin, rainbowCoin, hp, shield, timeSlow, magnet, damage, pinkExplosion, blueExplosion, pinkBossExplosion, blueBossExplosion;
    }

    static GameObject Coin(GameObject prefabs)
    {
        // Tagged "Coin", and given the same EnemyMovementScript as the power-ups and the wave
        // parents.
        var coin = Moving(Body("Coin", prefabs, 0, 0, 0.4f, 0.4f, "Coin"));
        coin.AddComponent<EnemyMovementScript>();
        coin.AddComponent<CoinScript>();
        return coin;
    }

    static GameObject PowerUp<T>(GameObject prefabs, string name) where T : Component, new()
    {
        // T supplies the power-up's own behaviour; apart from it, every power-up gets the
        // "PowerUp" tag, a 0.5 box and EnemyMovementScript.
        var powerUp = Moving(Body(name, prefabs, 0, 0, 0.5f, 0.5f, "PowerUp"));
        powerUp.AddComponent<EnemyMovementScript>();
        powerUp.AddComponent<T>();
        return powerUp;
    }

    static GameObject Explosion(GameObject prefabs, string name)
    {
        // Built from Make with its own sprite instead of Body, so an explosion has no collider.
        var explosion = Moving(Make(name, prefabs));
        explosion.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        explosion.AddComponent<ExplosionAnmimationDestroy>();
        return explosion;
    }

    static ParticleSystem Burst(GameObject prefabs, string name)
    {
        // Returns the ParticleSystem because that is what the bullet scripts' burst fields hold;
        // Host.Screen lists any active object outside the canvas that has a ParticleSystem.
        var burst = Make(name, prefabs);
        burst.AddComponent<ParticleDestroyScript>();
        return burst.AddComponent<ParticleSystem>();
    }

    static GameObject EnemyShot(GameObject prefabs, string name)
    {
        var bullet = Moving(Body(name, prefabs, 0, 0, 0.2f, 0.2f));
        bullet.AddComponent<EnemyBulletMovement>().speed = 5f;
        bullet.AddComponent<EnemyBulletDestroyScript>();
        return bullet;
    }

    static GameObject CircleShot(GameObject prefabs)
    {
        var circle = Make("CircleShot", prefabs);
        var shoot = circle.AddComponent<CircleShoot>();
        var bullets = new GameObject[8];
        // The eight bullets are children of the circle shot, carry no Rigidbody2D, all share the
        // name EnemyBullet, and go into bullet1 to bullet8 in index order.
        for (int i = 0; i < 8; i++)
        {
            bullets[i] = Body("EnemyBullet", circle, 0, 0, 0.2f, 0.2f);
            bullets[i].AddComponent<EnemyBulletDestroyScript>();
        }
        shoot.bullet1 = bullets[0];
        shoot.bullet2 = bullets[1];
        shoot.bullet3 = bullets[2];
        shoot.bullet4 = bullets[3];
        shoot.bullet5 = bullets[4];
        shoot.bullet6 = bullets[5];
        shoot.bullet7 = bullets[6];
        shoot.bullet8 = bullets[7];
        return circle;
    }

    /// <summary>An HP slider kept 0.4 above its owner.</summary>
    static Slider HealthBar(GameObject owner)
    {
        // The bar is a child of its owner; Host.Describe reaches it through
        // HealthBarFollowScript.HPSlider to print "HP value/max".
        var bar = Bar("HPBar", owner);
        owner.AddComponent<HealthBarFollowScript>().HPSlider = bar.gameObject;
        return bar;
    }

    static GameObject WaveParent(GameObject prefabs, string name)
    {
        // Movement sits on the wave parent, and the enemies are its children, so they move
        // together at their layout offsets.
        var wave = Moving(Make(name, prefabs));
        wave.AddComponent<EnemyMovementScript>();
        wave.AddComponent<destroyEnemyObject>();
        return wave;
    }

    static GameObject Wave(GameObject prefabs, Drops drops, string name, params (float x, float y, bool isBlue)[] layout)
    {
        var wave = WaveParent(prefabs, name);
        foreach (var (x, y, isBlue) in layout)
        {
            var enemy = Body(isBlue ? "BlueEnemy" : "PinkEnemy", wave, x, y, 0.8f, 0.8f, "Enemy");
            var destroy = enemy.AddComponent<DestroyScript>();
            destroy.isBlue = isBlue;
            destroy.coin = drops.coin;
            destroy.rainbowCoin = drops.rainbowCoin;
            destroy.HpPowerUP = drops.hp;
            destroy.shieldPowerUp = drops.shield;
            destroy.timeStopPowerUp = drops.timeSlow;
            destroy.coinMagnetpowerUp = drops.magnet;
            destroy.damagePowerUp = drops.damage;
            destroy.pinkExplosion = drops.pinkExplosion;
            destroy.blueExplision = drops.blueExplosion;
            // Each enemy's spawn transform is its own transform.
            destroy.spawntransform = enemy.transform;
            destroy.HPSlider = HealthBar(enemy);
            enemy.AddComponent<DamageIndicatorMob>().isBlue = isBlue;
        }
        return wave;
    }

    static GameObject ExplodingWave(GameObject prefabs, Drops drops, GameObject circleShot)
    {
        var wave = WaveParent(prefabs, "ExplodingWave");
        // A single enemy placed at the wave parent's origin.
        var enemy = Body("ExplodingEnemy", wave, 0, 0, 0.8f, 0.8f, "Enemy");
        var destroy = enemy.AddComponent<ExplodingEnemyDestroy>();
        destroy.coin = drops.coin;
        destroy.rainbowCoin = drops.rainbowCoin;
        destroy.HpPowerUP = drops.hp;
        destroy.shieldPowerUp = drops.shield;
        destroy.timeStopPowerUp = drops.timeSlow;
        destroy.coinMagnetpowerUp = drops.magnet;
        destroy.damagePowerUp = drops.damage;
        destroy.circleBullets = circleShot;
        destroy.spawntransform = enemy.transform;
        destroy.HPSlider = HealthBar(enemy);
        // DamageIndicatorMob's isBlue is left at its default here.
        enemy.AddComponent<DamageIndicatorMob>();
        return wave;
    }

    static GameObject Boss1(GameObject prefabs, bool isBlue, GameObject bullet, GameObject centreShot, Drops drops)
    {
        // Built from Make, not Body, so the boss gets a PolygonCollider2D sized 2 by 1.2 instead
        // of a BoxCollider2D; it is tagged Enemy.
        var boss = Moving(Make(isBlue ? "BlueBoss1" : "PinkBoss1", prefabs, 0, 0, "Enemy"));
        boss.AddComponent<SpriteRenderer>().sprite = new Sprite(boss.name);
        boss.AddComponent<PolygonCollider2D>().size = new Vector2(2f, 1.2f);
        boss.AddComponent<Boss1MovementScript>().speed = 1f;
        GameObject Gun(float x)
        {
            // Each gun is a separately tagged Enemy body 0.85 below the boss centre, with its own
            // part-destroy script sharing the boss's colour.
            var gun = Body("Boss1Gun", boss, x, -0.85f, 0.4f, 0.4f, "Enemy");
            var part = gun.AddComponent<BossDestroyPartScript>();
            part.isBlue = isBlue;
            part.spawntransform = gun.transform;
            part.explosionPink = drops.pinkExplosion;
            part.explosionBlue = drops.blueExplosion;
            return gun;
        }
        var shooting = boss.AddComponent<Boss1ShootingScript>();
        var destroy = boss.AddComponent<Boss1DestroyScript>();
        shooting.bulletB = bullet;
        shooting.bulletP = centreShot;
        // The same four gun objects go to both scripts, at x -0.8, -0.35, 0.35 and 0.8 from left
        // to right, and their transforms double as the muzzle positions below.
        shooting.leftGun = destroy.leftGun = Gun(-0.8f);
        shooting.leftGunBack = destroy.leftGunback = Gun(-0.35f);
        shooting.rightGunBack = destroy.rightGunBack = Gun(0.35f);
        shooting.rightGun = destroy.rightGun = Gun(0.8f);
        shooting.bulletPosLeft = shooting.leftGun.transform;
        shooting.bulletPosLeftBack = shooting.leftGunBack.transform;
        shooting.bulletPosRightBack = shooting.rightGunBack.transform;
        shooting.bulletPosRight = shooting.rightGun.transform;
        shooting.bulletPosMiddleBoss = Make("BossMuzzle", boss, 0, -0.7f).transform;
        destroy.isBlue = isBlue;
        destroy.coin = drops.coin;
        destroy.pinkBossExplosion = drops.pinkBossExplosion;
        destroy.blueBossExplosion = drops.blueBossExplosion;
        destroy.HPSlider = HealthBar(boss);
        return boss;
    }

    static GameObject Boss2(GameObject prefabs, bool isBlue, GameObject bullet, Drops drops)
    {
        var boss = Moving(Make(isBlue ? "BlueBoss2" : "PinkBoss2", prefabs, 0, 0, "Enemy"));
        boss.AddComponent<SpriteRenderer>().sprite = new Sprite(boss.name);
        boss.AddComponent<Boss2Movement>();
        var destroy = boss.AddComponent<Boss2Destroy>();
        GameObject Part(float x, float y, out GameObject wreck)
        {
            // The wreck is created first, at the same offset as the part, with a sprite and no
            // collider.
            wreck = Make("Boss2Wreck", boss, x, y);
            wreck.AddComponent<SpriteRenderer>().sprite = new Sprite("Boss2Wreck");
            var gun = Body("Boss2Part", boss, x, y, 0.6f, 0.6f, "Enemy");
            var part = gun.AddComponent<Boss2PartDestroy>();
            part.isBlue = isBlue;
            part.spawntransform = gun.transform;
            part.explosionPink = drops.pinkExplosion;
            part.explosionBlue = drops.blueExplosion;
            return gun;
        }
        // Parts sit at (-1, -0.5), (0, -1) and (1, -0.5); out stores each matching wreck into
        // part1Dead to part3Dead.
        destroy.part1 = Part(-1f, -0.5f, out destroy.part1Dead);
        destroy.part2 = Part(0f, -1f, out destroy.part2Dead);
        destroy.part3 = Part(1f, -0.5f, out destroy.part3Dead);
        destroy.isBlue = isBlue;
        destroy.coin = drops.coin;
        destroy.pinkBossExplosion = drops.pinkBossExplosion;
        destroy.blueBossExplosion = drops.blueBossExplosion;
        destroy.hpSlider = HealthBar(boss);
        // On a wreck, which Boss2Destroy hides when the boss dies, so a dead Boss2 stops firing.
        var shooting = destroy.part2Dead.AddComponent<Boss1ShootingScript>();
        // Both bullet fields take the homing bullet, and the three parts fill three of the four
        // gun slots, part1 as rightGun, part2 as leftGun and part3 as rightGunBack.
        shooting.bulletB = shooting.bulletP = bullet;
        shooting.rightGun = destroy.part1;
        shooting.leftGun = destroy.part2;
        shooting.rightGunBack = destroy.part3;
        shooting.bulletPosRight = destroy.part1.transform;
        shooting.bulletPosLeft = destroy.part2.transform;
        shooting.bulletPosRightBack = destroy.part3.transform;
        // The middle muzzle is the boss's own transform.
        shooting.bulletPosMiddleBoss = boss.transform;
        return boss;
    }
}
