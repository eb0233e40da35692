/*
 * Checks the rules of the mineral powers, the end of the last level, and the answers Program.Run
 * gives to lines it cannot use, driving the game through Play as the job tests do.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void Life_GoldStopsAt4OsmiumRefillsTo4AndIridiumShieldsFor5s()
    {
        Play.Open();
        Play.Run("hold D 2.2");
        Play.Drop("Gold", Play.Ship().transform.position);
        Play.Run("wait 0.04");
        // At full life, Gold leaves life at its maximum of 4.
        Assert.Equal(4, HealthBar.life);
        Play.Drop("Asteroid 1", Play.Ship().transform.position);
        Assert.Contains("health Three", Play.Run("wait 0.04"));
        Play.Drop("Gold", Play.Ship().transform.position);
        // After a hit has brought life down to 3, Gold raises it back to Full.
        Assert.Contains("health Full", Play.Run("wait 0.04"));

        for (int i = 0; i < 3; i++)
        {
            Play.Drop("Asteroid 1", Play.Ship().transform.position);
        }

        // Three hits in one step take life from 4 down to 1.
        Assert.Contains("health One", Play.Run("wait 0.04"));
        Play.Drop("Osmium", Play.Ship().transform.position);
        // Osmium refills life from 1 straight to Full.
        Assert.Contains("health Full", Play.Run("wait 0.04"));

        Play.Drop("Iridium", Play.Ship().transform.position);
        Play.Run("wait 0.04");
        Play.Drop("Asteroid 1", Play.Ship().transform.position);
        // An asteroid that hits within Iridium's 5 s shield costs no life and plays no Player
        // Explode.
        string line = Play.Run("wait 5");
        Assert.Contains("health Full", line);
        Assert.DoesNotContain("Player Explode", line);
        Play.Drop("Asteroid 1", Play.Ship().transform.position);
        // 5.04 s after the pickup the shield is over, and a hit costs one life again.
        Assert.Contains("health Three", Play.Run("wait 0.04"));
    }

    [Fact]
    public void Shooting_NoShotWhilePausedAndPalladiumFiresRadiallyFor5s()
    {
        Play.Open();
        Play.Run("press Escape");
        string line = Play.Run("press Mouse0");
        // While the game is paused, a click fires nothing and plays no Shot sound.
        Assert.Contains("bullets 0 |", line);
        Assert.DoesNotContain("Shot", line);
        Play.Run("press Escape");

        Play.Drop("Palladium", Play.Ship().transform.position);
        Play.Run("wait 0.04");
        // With Palladium, one click fires 16 bullets.
        Assert.Contains("bullets 16 |", Play.Run("press Mouse0"));
        Play.Run("wait 5");
        // Once 5 s have passed, a click fires one bullet per gun again, 2 in all.
        Assert.Contains("bullets 2 |", Play.Run("press Mouse0"));
    }

    [Fact]
    public void Ruthenium_NoNewAsteroidSpawnStartsFor5s()
    {
        Play.Open();
        Play.Run("hold D 2.2");
        // Ruthenium is taken at 2.2 s of play; where the first asteroid otherwise comes near 4 s,
        // none has come by 8.54 s and one has come by 11.14 s.
        Play.Drop("Ruthenium", Play.Ship().transform.position);
        Play.Run("wait 0.04");
        Assert.Contains("asteroids 0,", Play.Run("wait 6.3"));
        Assert.Contains("asteroids 1,", Play.Run("wait 2.6"));
    }

    [Fact]
    public void LastLevel_ManganeseLoadsTheNextLevelAndOnTheLastIsWonWithAllTenElseLost()
    {
        foreach (bool all in new[] { true, false })
        {
            Play.Open();
            // The first pass collects every name in Program.Minerals on level 1 and the second
            // collects only Manganese; both then reach level 2.
            foreach (string mineral in all ? Program.Minerals : new[] { "Manganese" })
            {
                Play.Drop(mineral, Play.Ship().transform.position);
            }

            Assert.StartsWith("Level 2 |", Play.Run("wait 0.04"));
            for (int level = 3; level <= 5; level++)
            {
                Play.Drop("Manganese", Play.Ship().transform.position);
                Assert.StartsWith("Level " + level + " |", Play.Run("wait 0.04"));
            }

            // On level 5, Manganese ends the game, which is won only if all ten minerals were
            // collected earlier.
            Play.Drop("Manganese", Play.Ship().transform.position);
            string line = Play.Run("wait 0.04");
            Assert.Contains(all ? "shown: Game Won" : "shown: Game Lost", line);
            Assert.Contains(all ? "Victory" : "Defeat", line);
        }
    }

    [Fact]
    public void TheStart_AnswersALineItCannotUseAndChangesNothing()
    {
        Play.Open();
        // A wait of 0 returns the status without moving time, so it serves as a snapshot to
        // compare before and after.
        string before = Play.Run("wait 0");
        // An unknown word, a time that is not a number, and a key the game has no code for each
        // get the cannot read answer.
        Assert.Equal("cannot read: jump", Play.Run("jump"));
        Assert.Equal("cannot read: wait soon", Play.Run("wait soon"));
        Assert.Equal("cannot read: hold W 1", Play.Run("hold W 1"));
        // Clicks and slides can only name what is shown, and here no menu is open.
        Assert.Equal("no button Resume is shown", Play.Run("click Resume"));
        Assert.Equal("no slider Master is shown", Play.Run("slide Master 0"));
        Assert.Equal(before, Play.Run("wait 0"));
    }
}
