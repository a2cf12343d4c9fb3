using System.Linq;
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
        Get<CollisionScript>("CircleRingPrototype1").enabled = false;
        Get<CollisionScript1>("CircleRingPrototype2").enabled = false;
        NewMoveScript1 move = Get<NewMoveScript1>("TopMove");
        Get<Rigidbody2D>("CircleRingPrototype1").velocity = new Vector2(6, 2);
        Run("wait 1");
        float product = move.MovementSpeedX * move.MovementSpeedY, health = Spin("CircleRingPrototype2").SpinHealth;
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
        Assert.EndsWith("The value is 4", Log.ToString().Split('\n').Last(line => line.StartsWith("The value is")).Trim());
    }

    [Fact]
    public void SparksDriftBothWays()
    {
        Battle();
        GameObject sparks = Get<CollisionScript>("CircleRingPrototype1").Sparks;
        GameObject[] clones = Enumerable.Range(0, 20).Select(_ => Object.Instantiate(sparks, new Vector3(), Quaternion.identity)).ToArray();
        Run("wait 1");
        Assert.Contains(clones, c => c.transform.position.x < 0);
        Assert.Contains(clones, c => c.transform.position.x > 0);
    }
}
