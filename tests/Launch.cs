using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start in this process on typed commands, as a user would, and keeps what it printed.</summary>
static class Launch
{
    public static string Output = "";

    /// <summary>The tutorial's scripted path, one hop per command.</summary>
    public static readonly string[] TutorialPath = { "key A 15", "key A 15", "key W 15", "key W 15", "key D 15", "key W 15", "key W 15", "key A 15", "key W 15", "wait 30" };

    /// <summary>A new PlayerPrefs file holding the given int keys: name, value, name, value...</summary>
    public static string Prefs(params object[] ints)
    {
        string path = Path.GetTempFileName();
        var lines = new List<string>();
        for (int i = 0; i < ints.Length; i += 2)
        {
            lines.Add(ints[i] + "\tint\t" + ints[i + 1]);
        }
        File.WriteAllLines(path, lines);
        return path;
    }

    static T Captured<T>(Func<T> run)
    {
        var output = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(output);
        try
        {
            return run();
        }
        finally
        {
            Console.SetOut(old);
            Output += output.ToString();
        }
    }

    /// <summary>A launch of the start on this PlayerPrefs file (the one before is quit first).</summary>
    public static Scene Start(string prefs)
    {
        PlayerPrefs.Save();
        Output = "";
        return Captured(() => Program.Run(prefs, new StringReader("")));
    }

    public static void Type(Scene scene, params string[] lines) =>
        Captured(() => { Array.ForEach(lines, line => Program.Enter(scene, line)); return 0; });

    /// <summary>Waits frame by frame until the start prints the text.</summary>
    public static void Until(Scene scene, string text)
    {
        for (int i = 0; i < 500 && !Output.Contains(text); i++)
        {
            Type(scene, "wait 1");
        }
        Assert.Contains(text, Output);
    }

    public static string Price(List<GameObject> carousel, int index) => carousel[index].transform.Find("Price").GetComponent<Text>().text;

    /// <summary>How often the start's status blocks listed the clip as started.</summary>
    public static int Played(string clip)
    {
        int count = 0;
        foreach (string line in Output.Split('\n'))
        {
            if (line.StartsWith("clips:"))
            {
                count += Array.FindAll(line.Trim().Split(' '), word => word == clip).Length;
            }
        }
        return count;
    }
}
