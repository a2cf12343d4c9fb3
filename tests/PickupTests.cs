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
        Place("Shield(Clone)", -5, 0);
        Run("wait 1");
        Assert.Equal(Color.magenta, Bar("HealthBarRed").color);
        Assert.True(Get<ShieldScript>("Shield(Clone)").Top1Shield);
        Run("wait 599");
        Assert.Equal(Color.magenta, Bar("HealthBarRed").color);
        Run("wait 1");
        Assert.Equal(Color.red, Bar("HealthBarRed").color);
        Assert.Null(GameObject.Find("Shield(Clone)"));
    }
}
