/*
 * Checks pickups placed with Spawn at set points, plus the spawner's random rolls. A top takes a
 * pickup by being at its position. Tests then count frames to each effect's end and read bar
 * colors, timeScale, health and damage lines, and whether the clone was destroyed.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PickupTests
{
    [Fact]
    public void UntouchedPickupsAreGoneTenSecondsAfterTheyAppear()
    {
        Battle();
        Spawn("Amplify", 0, 8);
        Spawn("Blur", 0, -8);
        Spawn("Shield", 12, 0);
        // All three remain 600 frames after spawning and are gone on frame 601.
        string screen = Run("wait 600");
        Assert.Equal(3, Count(screen, "Amplify(Clone)") + Count(screen, "Blur(Clone)") + Count(screen, "Shield(Clone)"));
        screen = Run("wait 1");
        Assert.DoesNotContain("(Clone)", screen);
    }

    [Fact]
    public void ShieldTakenLateLastsItsFullTenSeconds()
    {
        Battle();
        Spawn("Shield", 0, 8);
        Run("wait 300");
        // Moved onto the first top after lying 300 frames, the shield goes to that top and its bar
        // turns magenta.
        Place("Shield(Clone)", -5, 0);
        Run("wait 1");
        Assert.Equal(Color.magenta, Bar("HealthBarRed").color);
        Assert.True(Get<ShieldScript>("Shield(Clone)").Top1Shield);
        // The taken shield is hidden: the other top touching it gets nothing.
        Place("Shield(Clone)", 5, 0);
        Run("wait 1");
        Assert.Equal(Color.cyan, Bar("HealthBarBlue").color);
        Assert.False(Get<ShieldScript>("Shield(Clone)").Top2Shield);
        // The effect counts from the taking frame: magenta at 600 frames, red at 601.
        Run("wait 598");
        Assert.Equal(Color.magenta, Bar("HealthBarRed").color);
        Run("wait 1");
        Assert.Equal(Color.red, Bar("HealthBarRed").color);
        Assert.Null(GameObject.Find("Shield(Clone)"));
        Assert.Equal(Color.cyan, Bar("HealthBarBlue").color);
    }
}

public class PickupEffectTests
{
    [Fact]
    public void AmplifyAddsFiftyToTheTakersHitsForTenSecondsAndIsThenGone()
    {
        Battle();
        // The second top sits at (5, 0), so it takes the pickup in the first frame and the clone's
        // line leaves the screen.
        Spawn("Amplify", 5, 0);
        string screen = Run("wait 1");
        Assert.Null(Line(screen, "Amplify(Clone)"));
        Run("wait 60");
        // A hit at speed 10 deals 10 + 50 = 60.
        Assert.Equal("Damage Dealt: 60", Line(Hit("CircleRingPrototype2", "CircleRingPrototype1", 10, 0), "DamageDisplay"));
        // 1 + 60 + 2 + 537 = 600 frames after pickup the clone remains, and at 601 it is gone.
        Run("wait 537");
        Assert.NotNull(GameObject.Find("Amplify(Clone)"));
        Run("wait 1");
        Assert.Null(GameObject.Find("Amplify(Clone)"));
        Assert.Equal("Damage Dealt: 10", Line(Hit("CircleRingPrototype2", "CircleRingPrototype1", 10, 0), "DamageDisplay"));
    }

    [Fact]
    public void BlurRaisesTheTakersSpeedForEightSeconds()
    {
        Battle();
        Spawn("Blur", 5, 0);
        Run("wait 2");
        Assert.Equal("Spinner Speed: 2000", Text("SpinnerSpeedText2"));
        // The speed reads 2000 at 2 and 482 frames and falls to 0 at 483.
        Run("wait 480");
        Assert.Equal("Spinner Speed: 2000", Text("SpinnerSpeedText2"));
        Run("wait 1");
        Assert.Equal("Spinner Speed: 0", Text("SpinnerSpeedText2"));
        Assert.Null(GameObject.Find("Blur(Clone)"));
    }

    [Fact]
    public void FireBurnsBothTopsForFiveSeconds()
    {
        Battle();
        float health1 = Spin("CircleRingPrototype1").SpinHealth, health2 = Spin("CircleRingPrototype2").SpinHealth;
        Spawn("Fire", -5, 0);
        Run("wait 1");
        Assert.Equal(Color.yellow, Bar("HealthBarRed").color);
        Assert.Equal(Color.yellow, Bar("HealthBarBlue").color);
        Assert.Equal(new Color(0.5f, 0.2f, 0, 0.4f), Get<UnityEngine.UI.Image>("EffectPanel").color);
        Assert.True(Get<UnityEngine.UI.Image>("EffectPanel").enabled);
        Run("wait 300");
        // Over 301 frames each top loses 110 a second: the fire's 100 on top of the usual 10.
        Assert.Equal(health1 - 301 * 110f / 60, Spin("CircleRingPrototype1").SpinHealth, 1);
        Assert.Equal(health2 - 301 * 110f / 60, Spin("CircleRingPrototype2").SpinHealth, 1);
        Assert.Equal(Color.red, Bar("HealthBarRed").color);
        Assert.Equal(Color.cyan, Bar("HealthBarBlue").color);
        Assert.False(Get<UnityEngine.UI.Image>("EffectPanel").enabled);
        Assert.Null(GameObject.Find("Fire(Clone)"));
    }

    [Fact]
    public void HealthGivesTheTaker450()
    {
        Battle();
        Spin("CircleRingPrototype2").SpinHealth = 2000;
        Spawn("Health", 5, 0);
        Run("wait 1");
        // 2000 + 450, less one frame's drain.
        Assert.Equal(2450 - 10f / 60, Spin("CircleRingPrototype2").SpinHealth, 2);
        Assert.Null(GameObject.Find("Health(Clone)"));
    }

    [Fact]
    public void SlowTimeHalvesTimeForTenRealSecondsWhileTheBattleClockRunsScaled()
    {
        Battle();
        Run("wait 30");
        Spawn("SlowTime", -5, 0);
        string before = Text("TimerText");
        Run("wait 1");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(new Color(0, 0, 0, 0.4f), Get<UnityEngine.UI.Image>("EffectPanel").color);
        Run("wait 599");
        Assert.Equal(0.5f, Time.timeScale);
        Run("wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Get<UnityEngine.UI.Image>("EffectPanel").enabled);
        // For 600 real frames time runs at half speed, so the clock counts 5 seconds;
        // Substring(16) skips "Time Remaining: ".
        Assert.Equal(5, int.Parse(before.Substring(16)) - int.Parse(Text("TimerText").Substring(16)));
    }
}

public class HazardAndSpawnerTests
{
    [Fact]
    public void HazardsDrainFiftyASecondAndTintTheBarUntilTheTopLeaves()
    {
        Battle();
        float health1 = Spin("CircleRingPrototype1").SpinHealth, health2 = Spin("CircleRingPrototype2").SpinHealth;
        // Both points lie in hazards; the drain comes in whole-second steps, so 61 frames cost 50
        // rather than 50.8.
        Place("CircleRingPrototype1", -10, -7);
        Place("CircleRingPrototype2", 10, 7);
        Run("wait 61");
        Assert.Equal(Color.yellow, Bar("HealthBarRed").color);
        Assert.Equal(Color.blue, Bar("HealthBarBlue").color);
        Assert.Equal(health1 - 50 - 61 * 10f / 60, Spin("CircleRingPrototype1").SpinHealth, 2);
        Assert.Equal(health2 - 50 - 61 * 10f / 60, Spin("CircleRingPrototype2").SpinHealth, 2);
        Place("CircleRingPrototype1", -5, 0);
        Place("CircleRingPrototype2", 5, 0);
        // Back at the start points, both bars return to red and cyan within a frame.
        Run("wait 1");
        Assert.Equal(Color.red, Bar("HealthBarRed").color);
        Assert.Equal(Color.cyan, Bar("HealthBarBlue").color);
    }

    [Fact]
    public void SpawnerRollsEveryTenSecondsAndSpawnsOnAOne()
    {
        string[] powerUps = { "Amplify", "Blur", "Fire", "Health", "Shield", "SlowTime" };
        // Logged indices pick from these arrays in order.
        string[] points = { "(0.00, 8.00, 0.00)", "(0.00, -8.00, 0.00)", "(-12.00, 0.00, 0.00)", "(12.00, 0.00, 0.00)" };
        Battle(spawns: true);
        // 30 rolls outlast the 200 s clock: stop it, so that the battle goes on.
        Get<TimerScript>("GameController").enabled = false;
        Run("wait 1");
        int spawned = 0;
        for (int round = 0; round < 30; round++)
        {
            // Clearing the log each round leaves exactly one roll to find.
            Log.GetStringBuilder().Clear();
            // Refilling health keeps both tops alive through 30 rounds of hazards and pickups.
            Spin("CircleRingPrototype1").SpinHealth = Spin("CircleRingPrototype2").SpinHealth = 3000;
            // A roll, then 10 s, then the next frame's Update rolls again.
            string screen = Run("wait 601");
            string[] lines = Log.ToString().Split('\n');
            string roll = Assert.Single(lines, line => line.StartsWith("Selection is ")).Trim();
            Assert.Contains(roll, new[] { "Selection is 0", "Selection is 1", "Selection is 2" });
            if (roll != "Selection is 1") continue;
            // "Position is " and "Power Up is " are both 12 characters, so Substring(12) leaves
            // the index.
            int point = int.Parse(Assert.Single(lines, line => line.StartsWith("Position is ")).Substring(12));
            int powerUp = int.Parse(Assert.Single(lines, line => line.StartsWith("Power Up is ")).Substring(12));
            Assert.Contains(powerUps[powerUp] + "(Clone): " + points[point], screen);
            spawned++;
        }
        // The range asserts at least one spawn and at least one miss across the 30 rounds.
        Assert.InRange(spawned, 1, 29);
    }
}
