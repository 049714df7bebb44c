// The host's part, done by Unity's player in a real build: it builds the scenes, feeds typed input, runs frames and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    public static void Main()
    {
        Open();
        string line;
        // Runs until Application.Quit sets Engine.quit or standard input ends, printing one screen
        // summary per input line.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Step(line));
        }
    }

    public static void Open()
    {
        // Fixes the culture so that float.Parse of axis values and the 0.00 formats in Screen use
        // a dot on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Engine.Load hands the scene name to this delegate, and LoadScene only records the name,
        // so both must come before Load.
        Engine.build = Scenes.Build;
        Engine.quit = false;
        Time.timeScale = 1f;
        SceneManager.LoadScene("TitleScreen");
        Engine.Load();
    }

    public static string Step(string line)
    {
        int frames = 1;
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var axis = word.Split('=');
            // Integers are tried first because Enum.TryParse also accepts numeric text, which
            // would turn a frame count such as 60 into a key.
            if (int.TryParse(word, out var n))
            {
                frames = n;
            }
            else if (axis.Length == 2)
            {
                Input.axes[axis[0]] = float.Parse(axis[1]);
            }
            else if (Enum.TryParse<KeyCode>(word, out var key))
            {
                Input.keys.Add(key);
            }
            else
            {
                Input.buttons.Add(word);
            }
        }
        // Keys and buttons count only in the first frame, since Engine.Frame clears them after
        // each one. Axes hold for every frame, so "Horizontal=1 300" pushes right for 300 frames,
        // and the axis is dropped afterwards.
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            Engine.Frame();
        }
        Input.axes.Clear();
        return Screen();
    }

    public static string Screen()
    {
        var parts = new List<string> { SceneManager.GetActiveScene().name };
        var cursor = GameObject.FindObjectOfType<CursorController>();
        if (cursor)
        {
            // Names the button level with the cursor; First throws if no button's y matches
            // exactly.
            parts.Add("cursor " + cursor.buttons.First(b => b.transform.position.y == cursor.transform.position.y).name);
        }
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player)
        {
            parts.Add($"player ({player.transform.position.x:0.00}, {player.transform.position.y:0.00})");
        }
        foreach (var t in GameObject.FindObjectsOfType<TextMeshProUGUI>().Where(t => t.color.a > 0f))
        {
            var c = t.color;
            // Only visible texts are listed, and each one's colour is appended when it is not pure
            // white.
            parts.Add(t.text + (c.r == 1f && c.g == 1f && c.b == 1f ? "" : $" ({c.r}, {c.g}, {c.b})"));
        }
        return string.Join(" | ", parts);
    }
}
