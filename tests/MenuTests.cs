/*
 * Drives the menu scene by clicking named buttons, then reads the returned screen, which objects
 * exist and whether a quit was requested.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class MenuTests
{
    static readonly string[] Arenas = { "Bastion", "IL", "Skywire", "DATB", "WT" };

    [Fact]
    public void OptionsShowTheControlsForFiveSeconds()
    {
        Load("Menu");
        Run("click Button3");
        Assert.StartsWith("Player 1 moves with WSAD", Text("OptionsText"));
        // The options text is still there 299 frames after the click and is gone at 300, five
        // seconds.
        Run("wait 298");
        Assert.NotNull(GameObject.Find("OptionsText"));
        Run("wait 1");
        Assert.Null(GameObject.Find("OptionsText"));
    }

    [Fact]
    public void ArenaSelectShowsOneSetOfButtonsAndReturns()
    {
        Load("Menu");
        string screen = Run("click Button1");
        Assert.Equal("Select your arena", Line(screen, "SceneText"));
        Assert.Null(Line(screen, "Button1"));
        // Button1 shows only the plain arena buttons, and Button2 only the AI ones.
        foreach (string arena in Arenas)
        {
            Assert.Equal(1, Count(screen, arena + "Button"));
            Assert.Equal(0, Count(screen, arena + "ButtonAI"));
        }
        // Clicking a button that is not on screen answers with a message, and a bare click lists
        // the commands.
        Assert.Equal("BastionButtonAI cannot be clicked: there is no such button on the screen", Run("click BastionButtonAI"));
        Assert.StartsWith("Commands:", Run("click"));
        screen = Run("click ReturnButton");
        Assert.Equal("Main Menu", Line(screen, "MainMenu"));
        Assert.Equal(0, Count(screen, "BastionButton"));
        screen = Run("click Button2");
        foreach (string arena in Arenas)
        {
            Assert.Equal(0, Count(screen, arena + "Button"));
            Assert.Equal(1, Count(screen, arena + "ButtonAI"));
        }
    }

    [Fact]
    public void ArenaButtonsLoadTheirScenesAndQuitButtonQuits()
    {
        foreach (string arena in Arenas)
        {
            foreach (string ai in new[] { "", "AI" })
            {
                Load("Menu");
                Run(ai == "" ? "click Button1" : "click Button2");
                Run("click " + arena + "Button" + ai);
                Assert.NotNull(GameObject.Find("GameController"));
                Assert.Equal(ai == "AI", Get<AIMove>("CircleRingPrototype2") != null);

                string loaded = null;
                Load("Menu");
                // The second pass registers a callback under the scene's name, proving the button
                // asks for exactly that scene.
                SceneManager.Register(arena + "Scene" + ai, () => loaded = arena + "Scene" + ai);
                Run(ai == "" ? "click Button1" : "click Button2");
                Run("click " + arena + "Button" + ai);
                Assert.Equal(arena + "Scene" + ai, loaded);
            }
        }
        Load("Menu");
        Run("click QuitButton");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MenuTopTurnsOneDegreeAFrame()
    {
        Load("Menu");
        // Ninety frames turn the menu top to 90 degrees.
        Assert.Equal("(0.00, 0.00, 0.00) 90°", Line(Run("wait 90"), "Top"));
    }
}
