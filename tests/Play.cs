using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the example's scenes, with PlayerPrefs in memory.</summary>
static class Play
{
    public static DataManager Data => DataManager.instance;

    /// <summary>A first launch with the tutorial paged through, at the main menu.</summary>
    public static void Menu(int seed = 1)
    {
        Random.InitState(seed);
        Host.Launch(null);
        Host.Tap("Next");
        Host.Tap("Close");
    }

    public static GameObject Ship;

    /// <summary>From the menu into a game whose first frame has run.</summary>
    public static void Game(int seed = 1)
    {
        Menu(seed);
        Host.Tap("Play");
        Ship = GameObject.FindWithTag("Player");
    }

    public static SpawnManager Spawner => Find("SpawnManager").GetComponent<SpawnManager>();

    /// <summary>A game with no waves coming, nothing moving and the ship not firing.</summary>
    public static void Still(int seed = 1)
    {
        Game(seed);
        Spawner.enabled = false;
        foreach (var g in Engine.ActiveObjects().Where(g => g.name.EndsWith("Wave")).ToList()) Object.Destroy(g);
        Ship.GetComponent<PlayerShootingScript>().enabled = false;
        Engine.Frame();
        Data.universalSpeed = 0;
    }

    public static GameObject Spawn(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    /// <summary>Fires one of the ship's bullets (PinkBullet, MiniShipBlueBullet, ...) at a point and runs the frame.</summary>
    public static void Shoot(string bullet, Vector3 at)
    {
        var guns = Ship.GetComponent<PlayerShootingScript>();
        var mini = Ship.transform.GetChild(5).gameObject.GetComponent<MiniShipShooting>();
        var prefab = new[] { guns.bulletB, guns.bulletW, guns.bulletR, mini.bulletB, mini.bulletW, mini.bulletR }.First(b => b.name == bullet);
        Object.Instantiate(prefab, at, Quaternion.identity);
        Engine.Frame();
    }

    public static GameObject Find(string name) => Engine.ActiveObjects().FirstOrDefault(g => g.name == name);

    public static int Count(string name) => Engine.ActiveObjects().Count(g => g.name == name);

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    public static bool Shown(string name) => Find(name) != null;

    public static float Bar(GameObject owner) => owner.GetComponent<HealthBarFollowScript>().HPSlider.GetComponent<Slider>().value;

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }
}
