/*
 * Checks the game's jobs end to end by sending Program.Run, through Play, script lines such as
 * hold, wait, press, click and slide, then reading the status line each returns or the components
 * of scene objects. Each test first calls Play.Open, which clears the game's static fields and
 * opens level 1, so no test sees another's score, life or collection. The time named in a line is
 * played out before the status comes back, so adding up those times places each expected change
 * inside a short window.
 */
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
        // The test expects a move speed of 5 units a second: 1 s with D held takes the ship from 0
        // to 5.00, and the 0.1 s wait lets the Idle trigger follow the release.
        Assert.Contains("ship x 5.00", Play.Run("wait 0.1"));
        Assert.Equal("Idle", Play.Ship().GetComponent<Animator>().trigger);
        Play.Run("hold A 0.5");
        Assert.Equal("Flying Left", Play.Ship().GetComponent<Animator>().trigger);
        // From 5.00, 0.5 s with A held at the same speed moves the ship back 2.5, so the status
        // shows 2.50.
        Assert.Contains("ship x 2.50", Play.Run("wait 0.1"));
    }

    [Fact]
    public void Fire_ShotSoundABulletFromEachGunUpAndOneStopsAtAMineral()
    {
        Play.Open();
        string line = Play.Run("press Mouse0");
        Assert.Contains("bullets 2", line);
        Assert.EndsWith("sounds: Shot", line);
        // One bullet per gun, two in all, each expected to fly straight up at 20 units a second.
        Assert.All(Object.FindObjectsOfType<Bullet>(), b => Assert.Equal(20, b.GetComponent<Rigidbody2D>().velocity.y));
        // After 0.5 s they have risen 10 units and the status counts none.
        Assert.Contains("bullets 0", Play.Run("wait 0.5"));
        // With a mineral set at y -1 on the line of fire, the next shot and the mineral are
        // expected to be gone within 0.1 s.
        Play.Drop("Iron", new Vector3(0, -1, 0));
        Play.Run("press Mouse0");
        Assert.Contains("minerals 0, bullets 0", Play.Run("wait 0.1"));
    }

    [Fact]
    public void Score_AMineralTouchedScores100AndTheNextLevelShowsTheTotal()
    {
        Play.Open();
        Play.Drop("Iron", Play.Ship().transform.position);
        // Touching one mineral adds 100, checked as its own |-separated field of the status line.
        Assert.Contains("| Score: 100 |", Play.Run("wait 0.04"));
        Play.Drop("Manganese", Play.Ship().transform.position);
        // Manganese also scores 100 and loads level 2, and the 200 shows that the score carries
        // across the level change.
        Assert.StartsWith("Level 2 | Score: 200 |", Play.Run("wait 0.04"));
    }

    [Fact]
    public void AsteroidWaves_ASpawnAppears3sLaterAboveTheTopFallsAndGoesAndAHitExplodes()
    {
        Play.Open();
        // D is held for the first 2.2 s of play; the waits then add up to 3.9 s with no asteroid
        // and 4.1 s with one.
        Play.Run("hold D 2.2");
        Assert.Contains("asteroids 0,", Play.Run("wait 1.7"));
        Assert.Contains("asteroids 1,", Play.Run("wait 0.2"));
        Asteroid first = Object.FindObjectsOfType<Asteroid>()[0];
        // The new asteroid is placed between y 5 and 10, above the top of the view.
        Assert.InRange(first.transform.position.y, 5, 10);
        Assert.Contains("asteroids 2,", Play.Run("wait 1"));
        Play.Run("wait 1.2");
        // Between 2.2 and 2.4 s after it appeared, the first asteroid is expected to have fallen
        // away and been deactivated.
        Assert.False(first.gameObject.activeInHierarchy);

        // Two asteroids dropped half a unit apart are expected to collide within 0.04 s, which the
        // status reports as Explosion x2.
        GameObject hit = Play.Drop("Asteroid 2", new Vector3(-5, 20, 0));
        Play.Drop("Asteroid 3", new Vector3(-5.5f, 20, 0));
        Assert.Contains("Explosion x2", Play.Run("wait 0.04"));
        Assert.Equal("Destroyed", hit.GetComponent<Animator>().trigger);
        Play.Run("wait 1.4");
        // The hit asteroid stays active while Destroyed plays, 1.44 s after the drop, and is gone
        // by 1.54 s.
        Assert.True(hit.activeInHierarchy);
        Play.Run("wait 0.1");
        Assert.False(hit.activeInHierarchy);
    }

    [Fact]
    public void MineralWaves_OneOfTheTenAppears3sLaterAboveTheTopAndGoesBelow()
    {
        Play.Open();
        Play.Run("hold D 2.2");
        Assert.Contains("minerals 0,", Play.Run("wait 1.7"));
        Assert.Contains("minerals 1,", Play.Run("wait 0.2"));
        Mineral first = Object.FindObjectsOfType<Mineral>()[0];
        // The spawned mineral's name must be one of those in Program.Minerals.
        Assert.Contains(first.gameObject.name, Program.Minerals);
        Assert.InRange(first.transform.position.y, 5, 10);
        Assert.Contains("minerals 2,", Play.Run("wait 1"));
        Play.Run("wait 1.2");
        Assert.False(first.gameObject.activeInHierarchy);
    }

    [Fact]
    public void HealthAndDeath_EachHitCostsALifeAndAt0TheShipGoesAndTheDeadMenuShows()
    {
        Play.Open();
        // Iron first scores 100, so the check after death can show that the score is reset to 0.
        Play.Drop("Iron", Play.Ship().transform.position);
        // Life starts at 4 and each asteroid costs one, so the health sprite goes Three, Half,
        // One, Empty, and every hit plays Player Explode.
        foreach (string sprite in new[] { "Three", "Half", "One", "Empty" })
        {
            Play.Drop("Asteroid 1", Play.Ship().transform.position);
            string line = Play.Run("wait 0.02");
            Assert.Contains("health " + sprite, line);
            Assert.Contains("Player Explode", line);
        }

        Assert.Equal("Dead", Play.Ship().GetComponent<Animator>().trigger);
        Assert.Equal(0, ScoreManager.score);
        // The ship stays in place 0.64 s after the last hit and has moved to negative x by 0.74 s.
        Assert.DoesNotContain("ship x -", Play.Run("wait 0.62"));
        Assert.Contains("ship x -", Play.Run("wait 0.1"));
        // By 2.44 s after the hit the Game Over sound has played, but the Dead Menu appears only
        // in the next 0.1 s.
        string end = Play.Run("wait 1.7");
        Assert.DoesNotContain("Dead Menu", end);
        Assert.EndsWith("sounds: Game Over", end);
        Assert.Contains("shown: Dead Menu", Play.Run("wait 0.1"));
    }

    [Fact]
    public void MineralPowers_EachPlaysTheCollectedSoundAndPlatinumGivesSpeedFor5s()
    {
        Play.Open();
        Play.Drop("Platinum", Play.Ship().transform.position);
        Assert.Contains("Collected", Play.Run("wait 0.04"));
        Play.Run("hold D 1");
        // With Platinum the speed is 10 a second, so 1 s of D takes the ship from 0 to 10.00.
        Assert.Contains("ship x 10.00", Play.Run("wait 4"));
        Play.Run("hold D 1");
        // By 5.04 s after the pickup the boost has ended, and 1 s of D adds only 5, giving 15.00.
        Assert.Contains("ship x 15.00", Play.Run("wait 0.1"));
    }

    [Fact]
    public void Collection_FirstPickupPlaysTheNewSoundShowsTheNoticeFor2sAndTheIcon()
    {
        Play.Open();
        Play.Drop("Cobalt", Play.Ship().transform.position);
        string line = Play.Run("wait 0.04");
        Assert.Contains("New Mineral", line);
        Assert.Contains("collected: Cobalt |", line);
        // The notice is still shown 1.94 s after the pickup and is gone by 2.04 s.
        Assert.Contains("Notification Cobalt", Play.Run("wait 1.9"));
        Assert.DoesNotContain("Notification Cobalt", Play.Run("wait 0.1"));

        // This Cobalt is already collected, so neither the New Mineral sound nor the notice comes
        // again.
        Play.Drop("Cobalt", Play.Ship().transform.position);
        line = Play.Run("wait 0.04");
        Assert.DoesNotContain("New Mineral", line);
        Assert.DoesNotContain("Notification Cobalt", line);

        // Only the second click on Profile shows the Mineral Profile.
        Assert.DoesNotContain("Mineral Profile", Play.Run("click Profile"));
        Assert.Contains("Mineral Profile", Play.Run("click Profile"));
    }

    [Fact]
    public void LevelFlow_ReadySetGoThenAfter122sTheLevelIsCompleteAndTheLastEndsTheGame()
    {
        // Ready shows on open, Set by 1.1 s and Go by 2.1 s.
        Assert.Contains("shown: Ready,", Play.Open());
        Assert.Contains("shown: Set,", Play.Run("wait 1.1"));
        Assert.Contains("shown: Go,", Play.Run("wait 1"));
        Play.Run("hold D 2.2");
        // Play time adds up to 121.9 s without the level ending; by 122.1 s it is complete and
        // time is frozen.
        Assert.DoesNotContain("Level Complete", Play.Run("wait 117.6"));
        string line = Play.Run("wait 0.2");
        Assert.Contains("shown: Level Complete", line);
        Assert.Contains("Level Done", line);
        Assert.Equal(0, Time.timeScale);
        // Next Level loads level 2 and sets time back to normal speed.
        Assert.StartsWith("Level 2 |", Play.Run("click Next Level"));
        Assert.Equal(1, Time.timeScale);

        for (int level = 3; level <= 5; level++)
        {
            // Manganese loads each next level, up to level 5.
            Play.Drop("Manganese", Play.Ship().transform.position);
            Assert.StartsWith("Level " + level + " |", Play.Run("wait 0.04"));
        }

        // Letting the 122 s run out on level 5 without all ten minerals loses the game with the
        // Defeat sound.
        line = Play.Run("wait 122");
        Assert.Contains("Game Lost", line);
        Assert.Contains("Music stopped", line);
        Assert.Contains("Defeat", line);
        line = Play.Run("click Credits");
        Assert.Contains("Credits Music", line);
        // The sixth |-separated field of the status names Credits.
        Assert.Contains("Credits", line.Split('|')[5]);
    }

    [Fact]
    public void Pause_EscapeFreezesAndResumesButtonsShowHideAndQuitToTheMenu()
    {
        Play.Open();
        Assert.Contains("shown: Pause Menu", Play.Run("press Escape"));
        // While the game is paused, 1 s with D held leaves the ship at 0.00.
        Assert.Contains("ship x 0.00", Play.Run("hold D 1"));
        Assert.Contains("shown: Pause Menu, Settings Menu", Play.Run("click Settings"));
        // Resume hides every menu, Settings included, and time runs again.
        string line = Play.Run("click Resume");
        Assert.DoesNotContain("Menu,", line);
        Assert.Equal(1, Time.timeScale);
        // A second Escape resumes the game, just as Resume does.
        Play.Run("press Escape");
        Assert.DoesNotContain("Pause Menu", Play.Run("press Escape"));
        Assert.Equal(1, Time.timeScale);
        Play.Run("press Escape");
        // Quit Menu goes to the menu with time at normal speed and the pause flag cleared.
        Assert.StartsWith("Menu |", Play.Run("click Quit Menu"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(PauseMenu.GameIsPaused);
    }

    [Fact]
    public void AudioSettings_TheSlidersSetTheMixersParametersOfTheirNames()
    {
        Play.Open();
        Play.Run("press Escape");
        Play.Run("click Settings");
        Play.Run("slide Master -20");
        Play.Run("slide Music -10");
        Play.Run("slide Sound -5");
        foreach ((string name, float value) in new[] { ("Master", -20f), ("Music", -10f), ("Sound", -5f) })
        {
            // Each slider must write its own name as a parameter of Program.mixer.
            Assert.True(Program.mixer.GetFloat(name, out float set));
            Assert.Equal(value, set);
        }
    }

    [Fact]
    public void Scroll_TheBackgroundOffsetClimbsASixthASecond()
    {
        Play.Open();
        Play.Run("wait 3");
        // 3 s at a sixth of a unit a second gives 0.5, compared to 2 decimal places.
        Assert.Equal(0.5, GameObject.Find("Background").GetComponent<MeshRenderer>().material.mainTextureOffset.y, 2);
    }
}
