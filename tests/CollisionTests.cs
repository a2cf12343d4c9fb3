/*
 * Checks what a collision costs, using Hit to drive one top at a set velocity for a frame, land it
 * on the target and return the screen. The screen is read for the damage line, the camera's shake
 * triggers and spark clones. Damage is the sum of the rounded components' sizes, at least 1. A hit
 * between tops costs the other top, and a wall hit costs the mover. Expected health also subtracts
 * the 2 × 10/60 drain of the two frames that Hit plays.
 */
using UnityEngine;
using Xunit;
using static Play;

public class CollisionTests
{
    [Fact]
    public void HitCostsTheOtherTopItsRoundedSpeedWithAShakeAndSparks()
    {
        Battle();
        float health = Spin("CircleRingPrototype1").SpinHealth;
        // 15.5 and -9.2 round to 16 and -9, so the damage is 16 + 9 = 25.
        string screen = Hit("CircleRingPrototype2", "CircleRingPrototype1", 15.5f, -9.2f);
        Assert.Equal("Damage Dealt: 25", Line(screen, "DamageDisplay"));
        Assert.Equal(health - 25 - 2 * 10f / 60, Spin("CircleRingPrototype1").SpinHealth, 2);
        Assert.Equal("ShakeTrig", Line(screen, "Main Camera"));
        Assert.Equal(2, Count(screen, "Sparks(Clone)"));
        // Sparks last 60 frames: both clones remain 59 frames later and are gone on the next.
        Assert.Equal(2, Count(Run("wait 59"), "Sparks(Clone)"));
        Assert.Equal(0, Count(Run("wait 1"), "Sparks(Clone)"));
    }

    [Theory]
    [InlineData(0.4f, -0.4f, 1)] // rounds to 0 + 0, raised to the floor of 1
    [InlineData(-2.4f, 3.4f, 5)] // rounds to -2 and 3 before the absolute value: 2 + 3
    public void DamageIsTheRoundedSpeedWithAFloorOfOne(float vx, float vy, int damage)
    {
        Battle();
        float health = Spin("CircleRingPrototype1").SpinHealth;
        string screen = Hit("CircleRingPrototype2", "CircleRingPrototype1", vx, vy);
        Assert.Equal("Damage Dealt: " + damage, Line(screen, "DamageDisplay"));
        Assert.Equal(health - damage - 2 * 10f / 60, Spin("CircleRingPrototype1").SpinHealth, 2);
    }

    [Fact]
    public void ShakeBandsAndTheirSparkCounts()
    {
        Battle();
        // Speeds of 27, 35 and 50 reach higher bands, each adding one shake trigger and one spark;
        // the damage line stays at the floor of 1, since it follows the resting second top's zero
        // speed.
        foreach ((float speed, string shakes, int sparks) in new[] { (27f, "ShakeTrig", 2), (35f, "ShakeTrig ShakeTrig2", 3), (50f, "ShakeTrig ShakeTrig2 ShakeTrig3", 4) })
        {
            string screen = Hit("CircleRingPrototype1", "CircleRingPrototype2", speed, 0);
            Assert.Equal("Damage Dealt: 1", Line(screen, "DamageDisplay"));
            Assert.Equal(shakes, Line(screen, "Main Camera"));
            Assert.Equal(sparks, Count(screen, "Sparks(Clone)"));
            // Sixty frames let one round's sparks expire before the next round counts them.
            Run("wait 60");
        }
    }

    [Fact]
    public void WallHitCostsTheTopItself()
    {
        Battle();
        float health = Spin("CircleRingPrototype1").SpinHealth, other = Spin("CircleRingPrototype2").SpinHealth;
        // A wall hit at 31 shows only ShakeTrig2 and no sparks, and the whole 31 comes off the
        // mover.
        string screen = Hit("CircleRingPrototype1", "WallLeft", -31, 0);
        Assert.Equal("Self-Damage Dealt: 31", Line(screen, "DamageDisplay"));
        Assert.Equal(health - 31 - 2 * 10f / 60, Spin("CircleRingPrototype1").SpinHealth, 2);
        Assert.Equal(other - 2 * 10f / 60, Spin("CircleRingPrototype2").SpinHealth, 2);
        Assert.Equal("ShakeTrig2", Line(screen, "Main Camera"));
        Assert.Equal(0, Count(screen, "Sparks(Clone)"));
    }

    [Fact]
    public void AITopChasesTheFirstTopHitsItAndPaysForWallHits()
    {
        Battle("BastionSceneAI");
        // Within ten frames the AI top has moved left, toward the first top.
        Run("wait 10");
        Assert.True(Position("CircleRingPrototype2").x < 5);
        Assert.True(Get<Rigidbody2D>("CircleRingPrototype2").velocity.x < 0);

        Rigidbody2D body = Get<Rigidbody2D>("CircleRingPrototype2");
        // Placed 1.5 units from the first top and stopped, the AI top stays put for 30 frames and
        // does not press in closer.
        Place("CircleRingPrototype2", -3.5f, 0);
        body.velocity = new Vector2();
        Run("wait 1");
        body.velocity = new Vector2();
        Run("wait 30");
        Assert.Equal(new Vector3(-3.5f, 0, 0), Position("CircleRingPrototype2"));

        float health = Spin("CircleRingPrototype1").SpinHealth;
        // -20 and 5 give 20 + 5 = 25.
        string screen = Hit("CircleRingPrototype2", "CircleRingPrototype1", -20, 5);
        Assert.Equal("Damage Dealt: 25", Line(screen, "DamageDisplay"));
        Assert.Equal(health - 25 - 2 * 10f / 60, Spin("CircleRingPrototype1").SpinHealth, 2);

        Run("wait 30");
        health = Spin("CircleRingPrototype2").SpinHealth;
        // The AI top pays for its own wall hit: 33 at WallTop.
        screen = Hit("CircleRingPrototype2", "WallTop", 0, 33);
        Assert.Equal("Self-Damage Dealt: 33", Line(screen, "DamageDisplay"));
        Assert.Equal(health - 33 - 2 * 10f / 60, Spin("CircleRingPrototype2").SpinHealth, 2);
    }
}
