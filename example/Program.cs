/*
 * Runs the game scripts from typed commands. Run opens PlayerPrefs, builds a Scene, runs one frame
 * and prints a status block. It then passes each line through Enter to Command and Status until
 * SceneLoop.quitRequested is set or input ends, and saves PlayerPrefs. Command picks its action by
 * the first word and advances SceneLoop frames. Status drains AudioSource.playLog, so each block
 * lists only the clips logged since the last one.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the Unity host's part for the scripts of src/. It builds the scene, runs frames,
/// reads typed commands and prints a status block after each. Usage: Start [PlayerPrefs file].
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Run(args.Length > 0 ? args[0] : "PlayerPrefs.txt", Console.In);
        return 0;
    }

    /// <summary>One launch: the scene is built, runs on the commands until quit or end of input, and
    /// PlayerPrefs are saved.</summary>
    public static Scene Run(string prefsFile, TextReader input)
    {
        // Set before anything is parsed or printed, so Status formats numbers with '.' as the
        // decimal mark whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        SceneLoop.Reset();
        PlayerPrefs.Open(prefsFile);
        var scene = new Scene();
        SceneLoop.Frame();
        Status(scene);
        string line;
        // The quit flag is tested before each read, so no line is consumed after a command sets
        // it.
        while (!SceneLoop.quitRequested && (line = input.ReadLine()) != null)
        {
            Enter(scene, line);
        }
        PlayerPrefs.Save();
        return scene;
    }

    /// <summary>One typed command, then the status block.</summary>
    public static void Enter(Scene scene, string line)
    {
        if (line.Trim().Length > 0)
        {
            // The trimmed line is non-empty, so at least one word remains; dropping empty entries
            // makes a run of spaces act as one.
            Command(scene, line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Status(scene);
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !SceneLoop.quitRequested; i++)
        {
            SceneLoop.Frame();
        }
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Command(Scene scene, string[] w)
    {
        // Arguments are read by index, so a missing word throws IndexOutOfRangeException. The
        // catch below reports it, as it does bad numbers, unknown key names and a name with no
        // Slider. Other exception types reach the caller.
        try
        {
            switch (w[0])
            {
                case "click":
                    // Panels are synced to the MainAnimator flags first, so only buttons on panels
                    // shown for the current state count as active.
                    scene.ShowPanels();
                    // Several objects may share a name. The first enabled Button that is active in
                    // the hierarchy is clicked, skipping a same-named one on a hidden panel.
                    Button button = SceneLoop.Find(w[1]).Select(g => g.GetComponent<Button>())
                        .FirstOrDefault(b => b != null && b.enabled && b.gameObject.activeInHierarchy);
                    if (button == null)
                    {
                        Console.WriteLine("no active button named " + w[1]);
                        return;
                    }
                    button.onClick.Invoke();
                    Frames(1);
                    break;
                case "key":
                    // An optional third word sets how many frames the key stays set: 'key
                    // LeftArrow 3' holds it three frames, then releases it.
                    var key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
                    Input.SetKey(key, true);
                    Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
                    Input.SetKey(key, false);
                    break;
                case "drag":
                    // Ten frames in all: press at from, five one-frame moves of a fifth of the way
                    // each, three frames held at to, then release. 'drag 0 0 100 0' passes x = 20,
                    // 40, 60, 80, 100.
                    Vector3 from = new Vector3(F(w[1]), F(w[2]), 0), to = new Vector3(F(w[3]), F(w[4]), 0);
                    Input.SetMouse(from, true);
                    Frames(1);
                    for (int i = 1; i <= 5; i++)
                    {
                        Input.SetMouse(from + (to - from) * (i / 5f), true);
                        Frames(1);
                    }
                    Frames(3);
                    Input.SetMouse(to, false);
                    Frames(1);
                    break;
                case "slider":
                    SceneLoop.Find(w[1]).Select(g => g.GetComponent<Slider>()).First(s => s != null).value = F(w[2]);
                    Frames(1);
                    break;
                case "focus":
                    // Only the word 1 gives true; any other word sends false.
                    SceneLoop.Broadcast("OnApplicationFocus", w[1] == "1");
                    Frames(1);
                    break;
                case "pause":
                    SceneLoop.Broadcast("OnApplicationPause", w[1] == "1");
                    Frames(1);
                    break;
                case "add":
                    Type type = typeof(MenuScript).Assembly.GetType(w[1]);
                    new GameObject(w[1]).AddComponent(type);
                    Frames(1);
                    break;
                case "wait":
                    Frames(int.Parse(w[1]));
                    break;
                default:
                    Console.WriteLine("unknown command: " + w[0]);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidOperationException)
        {
            Console.WriteLine("bad command: " + string.Join(" ", w));
        }
    }

    /// <summary>
    /// Quotes the text of the entry's Price child, or gives - when index is past the end of the
    /// carousel.
    /// </summary>
    static string Label(System.Collections.Generic.List<GameObject> carousel, int index) =>
        index < carousel.Count ? "\"" + carousel[index].transform.Find("Price").GetComponent<Text>().text + "\"" : "-";

    /// <summary>
    /// Reads activeSelf, the object's own flag, not its hierarchy; the trailing space separates
    /// names within one line.
    /// </summary>
    static string Active(GameObject g) => g.activeSelf ? g.name + " " : "";

    /// <summary>What a screen would show.</summary>
    public static void Status(Scene s)
    {
        MenuScript m = s.Menu;
        Console.WriteLine($"== time {Time.time:0.00} timeScale {Time.timeScale} | state {m.state} | animator: {string.Join(" ", s.MainAnimator.TrueBools())}");
        Console.WriteLine(s.Player.activeInHierarchy
            ? $"player {s.Player.transform.position} xSteps {s.Mover.xSteps} zSteps {s.Mover.zSteps} | camera {s.Camera.transform.position}"
            : "player inactive");
        if (m.state == MenuScript.MenuState.Tutorial)
        {
            Console.WriteLine($"hints {Active(m.swL)}{Active(m.swR)}{Active(m.swU)}{Active(m.swD)}");
        }
        Console.WriteLine($"Scores {s.Scores.Scores.text} | Resuolt {s.Scores.Resuolt.text} | Max {s.Scores.Max.text}");
        Console.WriteLine($"character {s.Pers.WhichPers} {Label(m.CarouselPool, s.Pers.WhichPers)} | location {s.Locations.WhichLocation} {Label(m.CarouselLocation, s.Locations.WhichLocation)}");
        SetMusicValueOnStart set = s.Settings;
        Console.WriteLine($"music {set.MusicSlider.value} sound {set.SoundSlider.value} | icons {Active(set.MusicEnabled)}{Active(set.MusicDisabled)}{Active(set.SoundEnabled)}{Active(set.SoundDisabled)}");
        GameObject location = s.Locations.Location;
        // The children looked up here exist only in the location built from the second entry of
        // Scene.Rows.
        if (location && s.Locations.LocationNow == 1)
        {
            Transform Part(string name) => location.transform.Find(name);
            Console.WriteLine($"mob {Part("Mob").position} | obstacle {Part("Obstacle").position} | agent {Part("Agent").position} {Part("Agent").GetComponent<Animation>().playing} | navmesh {Part("NavMover").position}");
        }
        Console.WriteLine("clips: " + string.Join(" ", AudioSource.playLog));
        AudioSource.playLog.Clear();
    }
}
