using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the player's scenes as the player does: typed commands in, the scripts' objects read.
static class Play
{
    // A fresh start of the player, then the named scene, built at the end of one frame.
    public static void Load(string scene)
    {
        Console.SetError(TextWriter.Null);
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

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    public static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    // Loads an arena and runs its countdown out: 181 frames to "Go!".
    public static void Battle(string scene = "BastionScene")
    {
        Load(scene);
        Run("wait 181");
        Assert.Equal("Go!", Text("CountdownText"));
    }
}
