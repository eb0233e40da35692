using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void Fly_DAndAMoveTheShipAtMoveSpeedWithTheirAnimations()
    {
        Play.Open();
        Play.Run("hold D 1");
        Assert.Equal("Flying Right", Play.Ship().GetComponent<Animator>().trigger);
        Assert.Contains("ship x 5.00", Play.Run("wait 0.1"));
        Assert.Equal("Idle", Play.Ship().GetComponent<Animator>().trigger);
        Play.Run("hold A 0.5");
        Assert.Equal("Flying Left", Play.Ship().GetComponent<Animator>().trigger);
        Assert.Contains("ship x 2.50", Play.Run("wait 0.1"));
    }
}
