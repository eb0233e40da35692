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

    [Fact]
    public void Fire_ShotSoundABulletFromEachGunUpAndOneStopsAtAMineral()
    {
        Play.Open();
        string line = Play.Run("press Mouse0");
        Assert.Contains("bullets 2", line);
        Assert.EndsWith("sounds: Shot", line);
        Assert.All(Object.FindObjectsOfType<Bullet>(), b => Assert.Equal(20, b.GetComponent<Rigidbody2D>().velocity.y));
        Assert.Contains("bullets 0", Play.Run("wait 0.5"));
        Play.Drop("Iron", new Vector3(0, -1, 0));
        Play.Run("press Mouse0");
        Assert.Contains("minerals 0, bullets 0", Play.Run("wait 0.1"));
    }

    [Fact]
    public void Score_AMineralTouchedScores100AndTheNextLevelShowsTheTotal()
    {
        Play.Open();
        Play.Drop("Iron", Play.Ship().transform.position);
        Assert.Contains("| Score: 100 |", Play.Run("wait 0.04"));
        Play.Drop("Manganese", Play.Ship().transform.position);
        Assert.StartsWith("Level 2 | Score: 200 |", Play.Run("wait 0.04"));
    }
}
