/*
 * Checks the arena's battle rules by loading scenes and playing frames at 60 a second, with keys
 * held through typed commands. Each test then reads positions, texts, bodies and SpinScript values
 * from the scene. Most tests start with Battle, which runs the 181-frame countdown out, then set
 * health or velocity directly and count frames to the moment a rule takes effect. All tests share
 * static engine state, so each one begins with Load or Battle to reset it.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ArenaTests
{
    [Fact]
    public void CountdownFreezesTheTopsUntilGo()
    {
        Load("BastionScene");
        Vector3 first = Position("CircleRingPrototype1"), second = Position("CircleRingPrototype2");
        // Each count lasts 60 frames: one frame to show it, then 59 more with both players' keys
        // held, while both tops stay at their loaded positions.
        foreach (string count in new[] { "3", "2", "1" })
        {
            Run("hold w+up 1");
            Assert.Equal(count, Text("CountdownText"));
            Run("hold w+up 59");
            Assert.Equal(count, Text("CountdownText"));
            Assert.Equal(first, Position("CircleRingPrototype1"));
            Assert.Equal(second, Position("CircleRingPrototype2"));
        }
        // Frame 181 after loading, (1 + 59) × 3 + 1, turns the text to Go!, and from then on W
        // moves the first top upward.
        Run("wait 1");
        Assert.Equal("Go!", Text("CountdownText"));
        Run("hold w 30");
        Assert.True(Position("CircleRingPrototype1").y > first.y);
        // Go! is gone again 45 frames after it appeared.
        Run("wait 15");
        Assert.Equal("", Text("CountdownText"));
    }
}

public class FreezeTests
{
    [Fact]
    public void QFreezesTheSecondTopForSixSeconds()
    {
        Battle();
        Vector3 start = Position("CircleRingPrototype2");
        // Holding Q freezes once: nothing from that hold cuts the next press's freeze short.
        Run("hold q 60");
        // The freeze counts from the first frame of the held Q, so 60 + 305 = 365 frames outlast
        // its 360 frames, and a fresh press can start a new freeze.
        Run("wait 305");
        Run("hold q 1");
        Run("hold up 60");
        Assert.Equal(start, Position("CircleRingPrototype2"));
        // With 60 + 300 frames since the new press, the 360-frame freeze is behind, so Up moves
        // the top again.
        Run("wait 300");
        Run("hold up 30");
        Assert.True(Position("CircleRingPrototype2").y > start.y);
    }
}

public class SteeringTests
{
    [Fact]
    public void KeysPushEachTopWhichCoastsDownWhenReleased()
    {
        Battle();
        Run("hold d 30");
        Assert.True(Position("CircleRingPrototype1").x > -5);
        // D steers only the first top; the second stays at its start of (5, 0, 0).
        Assert.Equal(new Vector3(5, 0, 0), Position("CircleRingPrototype2"));
        Run("hold down 30");
        Assert.True(Position("CircleRingPrototype2").y < 0);
        Rigidbody2D body = Get<Rigidbody2D>("CircleRingPrototype2");
        float speed = body.velocity.y;
        Run("wait 30");
        // With no key held, the downward velocity shrinks toward zero without passing it: the top
        // coasts rather than stopping at once.
        Assert.InRange(body.velocity.y, speed, 0);
        Assert.True(body.velocity.y > speed);
    }

    [Theory]
    [InlineData("CircleRingPrototype1", "TopMove", "Player 2 Wins!")]
    [InlineData("CircleRingPrototype2", "TopMove2", "Player 1 Wins!")]
    public void AtZeroHealthATopStopsShowsTheWinnerAndQuits(string top, string holder, string winner)
    {
        Battle();
        Get<Rigidbody2D>(top).velocity = new Vector2(3, 3);
        Spin(top).SpinHealth = 0;
        // One frame after its health reaches zero, the losing top has zero velocity and its mover
        // is disabled.
        Run("wait 1");
        Assert.Equal(winner, Text("WinnerText"));
        Assert.Equal(new Vector2(), Get<Rigidbody2D>(top).velocity);
        Assert.False(Get<MonoBehaviour>(holder).enabled);
        // The winner text shows for 3 real seconds before the game quits.
        Run("wait 179");
        Assert.Equal(winner, Text("WinnerText"));
        Assert.False(Application.quitRequested);
        // The quit is requested on frame 180 after the loss.
        Run("wait 1");
        Assert.True(Application.quitRequested);
    }
}

public class SpinTests
{
    [Fact]
    public void SpinHealthStartsAt3000AndDrainsTenASecond()
    {
        Load("BastionScene");
        Run("wait 1");
        // One frame drains 10/60 from the starting 3000.
        Assert.Equal(3000 - 10f / 60, Spin("CircleRingPrototype1").SpinHealth, 3);
        Run("wait 180");
        float health = Spin("CircleRingPrototype2").SpinHealth;
        // Sixty frames take exactly 10 off, also late in the battle.
        Run("wait 60");
        Assert.Equal(health - 10, Spin("CircleRingPrototype2").SpinHealth, 2);
    }

    [Fact]
    public void SpinRateFallsInStepsOf125AndHealthIsCappedAt3000()
    {
        Battle();
        SpinScript spin = Spin("CircleRingPrototype1");
        // Each pair is a health and its per-second rate, and SpinSpeed is that rate over 60; the
        // rate is 500 for each whole 125 of health, so 1130 holds 9 steps, gives 4500, and reads
        // 75 a frame.
        foreach ((float health, float rate) in new[] { (1400f, 5500f), (1300f, 5000f), (1130f, 4500f), (630f, 2500f), (130f, 500f) })
        {
            spin.SpinHealth = health;
            Run("wait 1");
            Assert.Equal(rate / 60, spin.SpinSpeed, 3);
        }
        // Health set above 3000 is pulled back to 3000 within a frame.
        spin.SpinHealth = 3450;
        Run("wait 1");
        Assert.Equal(3000, spin.SpinHealth);
    }

    [Fact]
    public void SpinScriptDeclaresTheWinnerAndLoadsTheMenuThreeRealSecondsLater()
    {
        Battle("BastionSceneAI");
        // With AIMove off, only the zero health ends the battle, and SpinScript writes the winner
        // into the timer text.
        Get<AIMove>("CircleRingPrototype2").enabled = false;
        Spin("CircleRingPrototype2").SpinHealth = 0;
        WinThenMenu("Player 1 wins!");
    }
}

public class ClockAndHudTests
{
    [Theory]
    [InlineData(3000f, "Player 1 wins!")]
    [InlineData(2200f, "Draw!")]
    public void BattleClockCountsDownAndTheHealthierTopWins(float health1, string result)
    {
        Battle();
        Assert.Equal("Time Remaining: 200", Text("TimerText"));
        // The clock starts at 200 and reads 199 after 61 frames.
        Run("wait 61");
        Assert.Equal("Time Remaining: 199", Text("TimerText"));
        Spin("CircleRingPrototype1").SpinHealth = health1;
        Spin("CircleRingPrototype2").SpinHealth = 2200;
        // 61 + 11939 = 12000 frames, 200 seconds, leave the clock at 1; the next frame compares
        // health, so 3000 against 2200 wins for player 1 and equal health is a draw.
        Run("wait 11939");
        Assert.Equal("Time Remaining: 1", Text("TimerText"));
        WinThenMenu(result);
    }

    [Fact]
    public void HudShowsHealthSpeedAndBarsAtHealthOver2400()
    {
        Battle();
        // The speed text rounds each component and adds their sizes, 4 + 8 = 12, rather than
        // taking the vector's length of about 9.
        Get<Rigidbody2D>("CircleRingPrototype2").velocity = new Vector2(-3.6f, 8.2f);
        Run("wait 1");
        Spin("CircleRingPrototype1").SpinHealth = 1200;
        Run("wait 1");
        Assert.Equal("Spinner Health: 1200", Text("SpinnerHealthText1"));
        Assert.Equal("Spinner Speed: 0", Text("SpinnerSpeedText1"));
        Assert.StartsWith("Spinner Health: 299", Text("SpinnerHealthText2"));
        Assert.Equal("Spinner Speed: 12", Text("SpinnerSpeedText2"));
        // Bars scale as health over 2400, so 1200 gives 0.5, and the blue bar goes past 1 while
        // health is above 2400.
        Assert.Equal(0.5f, Bar("HealthBarRed").transform.localScale.x, 3);
        Assert.Equal(Spin("CircleRingPrototype2").SpinHealth / 2400, Bar("HealthBarBlue").transform.localScale.x, 5);
    }
}
