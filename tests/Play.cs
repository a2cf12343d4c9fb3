using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the player's scenes as the player does: typed commands in, the scripts' objects read.
static class Play
{
    // What the scripts log; tests read it.
    public static StringWriter Log;

    // A fresh start of the player, then the named scene, built at the end of one frame.
    public static void Load(string scene)
    {
        Log = new StringWriter();
        Console.SetError(Log);
        Time.timeScale = 1;
        Application.quitRequested = false;
        Player.Start();
        if (scene != "Menu")
        {
            SceneManager.LoadScene(scene);
            Engine.Frame();
        }
    }

    public static string Run(string command) => Player.Run(command);

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static string Text(string name) => Get<Text>(name).text;

    public static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    public static void Place(string name, float x, float y) => GameObject.Find(name).transform.position = new Vector3(x, y, 0);

    public static Image Bar(string holder) => GameObject.Find(holder).transform.Find("HealthBar").GetComponent<Image>();

    public static SpinScript Spin(string top) => Get<SpinScript>(top);

    // Loads an arena and runs its countdown out: 181 frames to "Go!". Without spawns, no pickup
    // appears but those a test puts down.
    public static void Battle(string scene = "BastionScene", bool spawns = false)
    {
        Load(scene);
        Get<SpawnScript>("GameController").enabled = spawns;
        Run("wait 181");
        Assert.Equal("Go!", Text("CountdownText"));
    }

    // Puts a copy of the arena's pickup prefab down, as SpawnScript does.
    public static GameObject Spawn(string pickup, float x, float y)
    {
        FieldInfo field = typeof(SpawnScript).GetField("PowerUps", BindingFlags.Instance | BindingFlags.NonPublic);
        GameObject prefab = ((GameObject[])field.GetValue(Get<SpawnScript>("GameController"))).Single(p => p.name == pickup);
        return UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    }

    // Drives the mover at (vx, vy) for a frame, so that its scripts read that speed, then lands it
    // on the target in the next frame; puts it back at rest where it was and answers the screen.
    public static string Hit(string mover, string target, float vx, float vy)
    {
        Vector3 start = Position(mover);
        Rigidbody2D body = Get<Rigidbody2D>(mover);
        body.velocity = new Vector2(vx, vy);
        Run("wait 1");
        GameObject.Find(mover).transform.position = Position(target) - new Vector3(vx, vy, 0) * (1f / 60);
        string screen = Run("wait 1");
        body.velocity = new Vector2();
        GameObject.Find(mover).transform.position = start;
        return screen;
    }

    // In the next frame the winner shows, and the menu follows 3 real seconds (180 frames) later.
    public static void WinThenMenu(string winner)
    {
        Run("wait 1");
        Assert.Equal(winner, Text("TimerText"));
        Run("wait 179");
        Assert.NotNull(GameObject.Find("GameController"));
        Run("wait 1");
        Assert.Equal("Main Menu", Text("MainMenu"));
    }

    public static int Count(string screen, string name) => screen.Split('\n').Count(line => line.StartsWith(name + ":"));

    // What the screen shows for the named object, or null where it shows nothing.
    public static string Line(string screen, string name) =>
        screen.Split('\n').Where(line => line.StartsWith(name + ": ")).Select(line => line.Substring(name.Length + 2).TrimEnd()).FirstOrDefault();
}
