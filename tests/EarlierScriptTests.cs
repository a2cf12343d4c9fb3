/*
 * Adds scripts at run time to a loaded arena and disables the scene's own mover or collision
 * scripts wherever both would act on the same top. Each test plays frames and then reads
 * velocities, positions, log lines, or private and generic fields through reflection.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Play;

// Scripts that no scene names, added to objects of a loaded arena as a scene would hold them.
public class EarlierScriptTests
{
    [Fact]
    public void NewCollisionScript1TakesTheSpeedProductFromTheSecondTop()
    {
        Battle();
        GameObject.Find("CircleRingPrototype1").AddComponent<NewCollisionScript1>();
        // With the scene's collision scripts off, only the added script charges the hit.
        Get<CollisionScript>("CircleRingPrototype1").enabled = false;
        Get<CollisionScript1>("CircleRingPrototype2").enabled = false;
        NewMoveScript1 move = Get<NewMoveScript1>("TopMove");
        Get<Rigidbody2D>("CircleRingPrototype1").velocity = new Vector2(6, 2);
        Run("wait 1");
        float product = move.MovementSpeedX * move.MovementSpeedY, health = Spin("CircleRingPrototype2").SpinHealth;
        // At 4.5 the first top lands on the second at 5, and the loss expected is the mover's X
        // and Y speeds multiplied, as read one frame after the velocity was set.
        Place("CircleRingPrototype1", 4.5f, 0);
        Run("wait 1");
        Assert.Equal(health - product - 10f / 60, Spin("CircleRingPrototype2").SpinHealth, 2);
    }

    [Fact]
    public void DamageScriptLogsTheAbsoluteSpeed()
    {
        Battle();
        new GameObject("Damage").AddComponent<DamageScript>();
        Get<Rigidbody2D>("CircleRingPrototype1").velocity = new Vector2(-3, -1);
        Run("wait 1");
        // (-3, -1) gives 3 + 1 = 4; the last matching line is read, since other frames may log
        // their own values.
        Assert.EndsWith("The value is 4", Log.ToString().Split('\n').Last(line => line.StartsWith("The value is")).Trim());
    }

    [Fact]
    public void SparksDriftBothWays()
    {
        Battle();
        GameObject sparks = Get<CollisionScript>("CircleRingPrototype1").Sparks;
        // Twenty clones from the same point are checked for at least one drifting each way.
        GameObject[] clones = Enumerable.Range(0, 20).Select(_ => Object.Instantiate(sparks, new Vector3(), Quaternion.identity)).ToArray();
        Run("wait 1");
        Assert.Contains(clones, c => c.transform.position.x < 0);
        Assert.Contains(clones, c => c.transform.position.x > 0);
    }

    [Fact]
    public void MoveScriptMovesOnTheDefaultAxesUntilTheSpinStops()
    {
        Battle();
        Get<NewMoveScript1>("TopMove").enabled = false;
        // SpinSpeed is 0 in the frame of "Go!", which would stop MoveScript for good.
        Run("wait 1");
        GameObject.Find("TopMove").AddComponent<MoveScript>();
        Run("hold up 60");
        // Sixty frames of Up take the holder from 0 to y = 30, half a unit a frame.
        Assert.Equal(30, Position("TopMove").y, 3);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Spin("CircleRingPrototype1").SpinHealth = 0;
        Run("wait 2");
        Run("hold a 60");
        // After zero health, A no longer moves the holder, which stays at (-5, 30, 0).
        Assert.Equal(new Vector3(-5, 30, 0), Position("TopMove"));
    }

    [Fact]
    public void MoveScript1BuildsSpeedOnWASDUpTo50AndStopsAtZeroHealth() =>
        BuildsSpeed<MoveScript1>("TopMove", "CircleRingPrototype1", "d");

    [Fact]
    public void MoveScript2BuildsSpeedOnTheArrowsUpTo50AndStopsAtZeroHealth() =>
        BuildsSpeed<MoveScript2>("TopMove2", "CircleRingPrototype2", "right");

    /// <summary>
    /// Shared by both MoveScript tests: T is known only as a MonoBehaviour, so its public
    /// MovementSpeed is read by reflection.
    /// </summary>
    static void BuildsSpeed<T>(string holder, string top, string key) where T : MonoBehaviour, new()
    {
        Battle();
        Get<MonoBehaviour>(holder).enabled = false;
        T mover = GameObject.Find(holder).AddComponent<T>();
        FieldInfo speed = typeof(T).GetField("MovementSpeed");
        float x = Position(holder).x;
        Run("hold " + key + " 10");
        // Ten frames of the key build the speed to 3.
        Assert.Equal(3, (float)speed.GetValue(mover), 3);
        Assert.True(Position(holder).x > x);
        Run("hold " + key + " 200");
        Assert.Equal(50f, speed.GetValue(mover));
        Run("wait 10");
        // Speed stops at 50, and ten frames with no key bring it down to 40, one a frame.
        Assert.Equal(40f, speed.GetValue(mover));
        Spin(top).SpinHealth = 0;
        Run("wait 1");
        // One frame after its own top reaches zero health, the mover disables itself.
        Assert.False(mover.enabled);
    }

    [Fact]
    public void MoveScript3PushesOnThePlayer2Axes()
    {
        Battle();
        Get<NewMoveScript1>("TopMove").enabled = false;
        GameObject.Find("CircleRingPrototype1").AddComponent<MoveScript3>();
        Run("hold d+s 60");
        // Sixty frames of D and S leave the velocity at (10, -10).
        Assert.Equal(10, Get<Rigidbody2D>("CircleRingPrototype1").velocity.x, 3);
        Assert.Equal(-10, Get<Rigidbody2D>("CircleRingPrototype1").velocity.y, 3);
    }

    [Fact]
    public void OldCollisionScript1TradesTheFirstTopsSpeedForHealth()
    {
        Battle();
        Get<NewMoveScript1>("TopMove").enabled = false;
        Get<CollisionScript>("CircleRingPrototype1").enabled = false;
        Get<CollisionScript1>("CircleRingPrototype2").enabled = false;
        MoveScript1 mover = GameObject.Find("TopMove").AddComponent<MoveScript1>();
        GameObject.Find("CircleRingPrototype1").AddComponent<OldCollisionScript1>();
        Run("hold w 100");
        float speed = mover.MovementSpeed, health = Spin("CircleRingPrototype2").SpinHealth;
        Place("CircleRingPrototype1", 4.5f, 0);
        Run("wait 1");
        Assert.Equal(health - speed - 10f / 60, Spin("CircleRingPrototype2").SpinHealth, 2);
        // The second top loses the full speed and the mover keeps speed / 2 - 1, so 30 would
        // become 14.
        Assert.Equal(speed / 2 - 1, mover.MovementSpeed, 3);

        speed = mover.MovementSpeed;
        health = Spin("CircleRingPrototype1").SpinHealth;
        // At -20 the first top loses its own health by the speed, and the same halving follows.
        Place("CircleRingPrototype1", -20, 0);
        Run("wait 1");
        Assert.Equal(health - speed - 10f / 60, Spin("CircleRingPrototype1").SpinHealth, 2);
        Assert.Equal(speed / 2 - 1, mover.MovementSpeed, 3);
    }

    [Fact]
    public void EnemyAIHeadsForTheFirstTopUntilItIsGone()
    {
        Battle();
        Get<NewMoveScript2>("TopMove2").enabled = false;
        GameObject.Find("CircleRingPrototype2").AddComponent<EnemyAI>();
        Run("wait 1");
        // The enemy heads straight for the first top at speed 10 along -x.
        Assert.Equal(new Vector2(-10, 0), Get<Rigidbody2D>("CircleRingPrototype2").velocity);
        Object.Destroy(GameObject.Find("CircleRingPrototype1"));
        Run("wait 2");
        // Once the target is destroyed, the velocity drops to zero.
        Assert.Equal(new Vector2(), Get<Rigidbody2D>("CircleRingPrototype2").velocity);
    }

    [Fact]
    public void SparkEffectPutsASparkAtItsObject()
    {
        Battle();
        SparkEffect effect = GameObject.Find("CircleRingPrototype2").AddComponent<SparkEffect>();
        effect.Sparks = Get<CollisionScript>("CircleRingPrototype1").Sparks;
        effect.CreateSparks();
        // The spark clone appears at its holder's position, (5, 0, 0).
        Assert.Equal(new Vector3(5, 0, 0), Position("Sparks(Clone)"));
    }

    [Fact]
    public void PowerUpScriptDrawsASelectionEveryThirtySeconds()
    {
        Battle();
        PowerUpScript script = new GameObject("PowerUps").AddComponent<PowerUpScript>();
        // Activated is private, so reflection reads it.
        FieldInfo activated = typeof(PowerUpScript).GetField("Activated", BindingFlags.Instance | BindingFlags.NonPublic);
        Run("wait 1");
        Assert.False((bool)activated.GetValue(script));
        Run("wait 1799");
        Assert.False((bool)activated.GetValue(script));
        Run("wait 1");
        // The flag is still false after 1800 frames and true at 1801: thirty seconds at 60 frames
        // a second.
        Assert.True((bool)activated.GetValue(script));
    }
}
