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
        foreach (string count in new[] { "3", "2", "1" })
        {
            Run("hold w+up 1");
            Assert.Equal(count, Text("CountdownText"));
            Run("hold w+up 59");
            Assert.Equal(count, Text("CountdownText"));
            Assert.Equal(first, Position("CircleRingPrototype1"));
            Assert.Equal(second, Position("CircleRingPrototype2"));
        }
        Run("wait 1");
        Assert.Equal("Go!", Text("CountdownText"));
        Run("hold w 30");
        Assert.True(Position("CircleRingPrototype1").y > first.y);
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
        Run("hold q 1");
        Run("hold up 60");
        Assert.Equal(start, Position("CircleRingPrototype2"));
        Run("wait 300");
        Run("hold up 30");
        Assert.True(Position("CircleRingPrototype2").y > start.y);
    }
}
