// The start: registers the scenes, loads the menu and plays it from typed commands, printing the
// screen after each one.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Any line that matches no command form gets this text back in place of the screen.
    /// </summary>
    const string Forms = "Commands: hold KEYS FRAMES (keys joined by +, as w+d; 60 frames = 1 s), wait FRAMES, click NAME";

    public static void Main()
    {
        Start();
        Console.WriteLine(Engine.Screen());
        string line;
        // The loop ends at the end of input or once a script has called Application.Quit, and the
        // screen is printed again after every command.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.WriteLine(Run(line));
        }
    }

    public static void Start()
    {
        // The invariant culture makes number parsing and every printed float use the same format
        // whatever the machine's locale is.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        // LoadScene only queues the scene, so this frame is needed to build the menu before the
        // first screen is printed.
        Engine.Frame();
    }

    // Runs one typed command and answers with the screen, or with one line where it can't be run.
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 0;
        // For "hold w+d 30", the words are hold, w+d and 30, so w and d are held for 30 frames and
        // then released. A count of 0 presses and releases them with no frame in between, so it
        // has no effect. A negative or non-numeric count falls through to the usage text.
        if (words.Length == 3 && words[0] == "hold" && int.TryParse(words[2], out frames) && frames >= 0)
        {
            Input.Hold(words[1].Split('+'));
            Frames(frames);
            // This clears every held key, not only the ones named, so no key stays held from one
            // command to the next.
            Input.ReleaseAll();
        }
        else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out frames) && frames >= 0)
        {
            Frames(frames);
        }
        else if (words.Length == 2 && words[0] == "click")
        {
            // Find sees only active objects, so a button that is still hidden is reported as
            // absent.
            Button button = GameObject.Find(words[1])?.GetComponent<Button>();
            if (button == null) return words[1] + " cannot be clicked: there is no such button on the screen";
            button.onClick.Invoke();
            // One frame after the click lets a scene load or other change queued by the listener
            // take effect before the screen is drawn.
            Frames(1);
        }
        else
        {
            return Forms;
        }
        return Engine.Screen();
    }

    static void Frames(int count)
    {
        // Stops early once Quit has been requested, so no more frames run after the game has asked
        // to end.
        for (int i = 0; i < count && !Application.quitRequested; i++) Engine.Frame();
    }
}
