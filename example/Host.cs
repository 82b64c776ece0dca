using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part of a launch: loads MainUIScene, runs frames, passes touches and button taps
/// to the game, and reads back what the screen shows.
/// </summary>
public static class Host
{
    public static void Launch(string prefsFile)
    {
        Engine.Reset();
        DataManager.instance = null;
        PlayerPrefs.FilePath = prefsFile;
        Scenes.Register();
        SceneManager.LoadScene("MainUIScene");
        Engine.Frame();
        Engine.Frame();
    }

    public static void Wait(float seconds)
    {
        for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Clicks the visible button of that name, then runs the frame, and a scene it loads runs its
    /// first frame too before it is seen, as in Unity; false if none is visible.
    /// </summary>
    public static bool Tap(string name)
    {
        var button = UI().FirstOrDefault(g => g.name == name)?.GetComponent<Button>();
        if (button == null) return false;
        var canvas = UI().First();
        button.onClick.Invoke();
        Engine.Frame();
        if (UI().First() != canvas) Engine.Frame();
        return true;
    }

    static IEnumerable<GameObject> UI() => Engine.ActiveObjects().Where(g => Canvas(g) != null);

    static GameObject Canvas(GameObject g)
    {
        for (var t = g.transform; t != null; t = t.parent)
        {
            if (t.parent == null && t.gameObject.name == "Canvas") return t.gameObject;
        }
        return null;
    }

    static string F(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>What a player would see: the scene, the visible UI, then the world's objects.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder("Scene: " + SceneManager.GetActiveScene().name + "\n");
        foreach (var g in UI().Where(g => g.name != "Canvas"))
        {
            string indent = new string(' ', 2 * (Depth(g) - 1));
            if (g.GetComponent<Text>() != null) screen.Append(indent + g.name + ": " + g.GetComponent<Text>().text.Replace("\n", " ") + "\n");
            else if (g.GetComponent<TextMeshProUGUI>() != null) screen.Append(indent + g.name + ": " + g.GetComponent<TextMeshProUGUI>().text + "\n");
            else if (g.GetComponent<Button>() != null) screen.Append(indent + "[" + g.name + "]\n");
            else if (g.GetComponent<Slider>() != null) screen.Append(indent + g.name + " " + F(g.GetComponent<Slider>().value) + "/" + F(g.GetComponent<Slider>().maxValue) + "\n");
            else screen.Append(indent + g.name + "\n");
        }
        var seen = Engine.ActiveObjects().Where(g => Canvas(g) == null && (g.GetComponent<ParticleSystem>() != null
            || (g.GetComponent<SpriteRenderer>() is SpriteRenderer r && r.enabled && r.color.a > 0)));
        foreach (var group in seen.GroupBy(g => g.name))
        {
            screen.Append(group.Key + " x" + group.Count() + ": " + string.Join(", ", group.Select(Describe)) + "\n");
        }
        return screen.ToString();
    }

    static int Depth(GameObject g) => g.transform.parent == null ? 0 : 1 + Depth(g.transform.parent.gameObject);

    static string Describe(GameObject g)
    {
        var text = "(" + F(g.transform.position.x) + ", " + F(g.transform.position.y) + ")";
        var sprite = g.GetComponent<SpriteRenderer>()?.sprite;
        if (sprite != null && sprite.name != g.name) text += " " + sprite.name;
        var bar = g.GetComponent<HealthBarFollowScript>()?.HPSlider.GetComponent<Slider>();
        if (bar != null) text += " HP " + F(bar.value) + "/" + F(bar.maxValue);
        return text;
    }
}
