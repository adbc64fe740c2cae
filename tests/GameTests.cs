/*
 * Drives the game through Program.Run command strings and checks the text of the returned reports.
 * xUnit builds a new GameTests instance for each test, so every test starts with the prefs file
 * deleted and scene 0 freshly built.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: its tests run one at a time, as the shared static handles need.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Program.Start();
    }

    /// <summary>
    /// Each command runs in order, but only the last command's report is returned; the earlier
    /// reports are discarded.
    /// </summary>
    static string Run(params string[] commands) => commands.Aggregate("", (_, command) => Program.Run(command));

    [Fact]
    public void StartShowsAFreshScene()
    {
        Assert.StartsWith("Distance: 0.00m | Longest Jump: 0.00m | message: hidden | buttons: hidden", Program.Start());
    }

    [Fact]
    public void SoundsFollowTheSkiersContacts()
    {
        Assert.Contains("sound: ski", Run("touch Tower"));
        Assert.Contains("sound: -", Run("leave Tower"));
        Assert.Contains("sound: landing", Run("touch HillBottom"));
    }

    [Fact]
    public void MeasuredLandingKeepsTheLongestJump()
    {
        // Every object starts at the origin, so after take-off the ledge sets the distance to 30 -
        // 0 = 30.
        Assert.StartsWith("Distance: 30.00m | Longest Jump: 0.00m", Run("exit Ledge", "move 30 -10"));
        Assert.StartsWith("Distance: 30.00m | Longest Jump: 30.00m | message: win | buttons: shown | music: victory", Run("land", "crash", "move 40 -10"));
        // Start rebuilds the scene but leaves the prefs file in place, and the next assertion
        // expects the 30.00m longest jump to survive the rebuild.
        Program.Start();
        Assert.StartsWith("Distance: 12.00m | Longest Jump: 30.00m", Run("exit Ledge", "move 12 0", "land"));
    }

    [Fact]
    public void CrowdCheersAtTheHillBottomAndReactsAtRandomAfterTheFirstWait()
    {
        // "wait 5" runs 250 frames.
        Assert.Matches("message: win .* crowd: 1", Run("enter HillBottom", "wait 5"));
        // "wait 15" runs another 750 frames. The pattern accepts trigger counts from 3 to 9 or any
        // two-character count.
        Assert.Matches("crowd: ([3-9]|..)$", Run("wait 15"));
    }

    [Fact]
    public void LeaningSpinsAtRotationSpeed()
    {
        // With rotationSpeed 90 from Build and the axis at -1, the expected spin is 90 × -1 = -90.
        Assert.Contains("spin -90.00", Run("press Horizontal -1"));
    }

    [Fact]
    public void SkierStaysOutOfPhysicsUntilFire1()
    {
        Assert.Contains("v (0.00, 0.00) spin 0.00 physics off", Run("press Jump"));
        // The expected 10 equals jumpStrength 500 times one frame's deltaTime of 0.02.
        Assert.Contains("v (0.00, 10.00) spin 0.00 physics on", Run("press Fire1", "press Jump"));
    }

    [Fact]
    public void LedgeJumpWorksOnceUntilAContact()
    {
        Assert.Contains("v (0.00, 60.00)", Run("press Fire1", "enter Ledge", "press Jump"));
        Assert.Contains("v (0.00, 70.00)", Run("press Jump"));
        Assert.Contains("v (0.00, 130.00)", Run("touch Tower", "press Jump"));
    }

    [Fact]
    public void CrashEndsTheRunOnce()
    {
        var crash = "Distance: 0.00m | Longest Jump: 0.00m | message: fail | buttons: shown | music: -";
        Assert.StartsWith(crash, Run("exit Ledge", "move 30 -10", "crash"));
        // Landing or reaching the hill bottom after a crash must leave the fail report unchanged.
        Assert.StartsWith(crash, Run("land", "enter HillBottom"));
    }

    [Fact]
    public void CancelTogglesThePanelAndItsButtonsWork()
    {
        Assert.Contains("message: hidden | buttons: shown", Run("press Cancel"));
        Assert.Contains("buttons: hidden", Run("press Cancel"));
        Assert.StartsWith("Distance: 0.00m | Longest Jump: 30.00m | message: hidden | buttons: hidden", Run("exit Ledge", "move 30 0", "land", "click restart"));
        bool quit = false;
        // The handler is added to the static quitting event, which stays set for the rest of the
        // test run.
        Application.quitting += () => quit = true;
        Run("press Cancel", "click exit");
        Assert.True(quit);
    }

    [Fact]
    public void LevelButtonLoadsTheSceneAnew()
    {
        // The rebuilt skier starts with simulation off again, even though Fire1 had turned it on
        // before the reload.
        Assert.Contains("physics off", Run("press Fire1", "click level 0"));
    }

    [Fact]
    public void CameraKeepsItsOffsetFromTheSkier()
    {
        // The camera starts at (0, 5) with the skier at the origin. Keeping that offset after
        // "move 30 -10" gives (30, -5).
        Assert.Contains("camera (30.00, -5.00)", Run("move 30 -10"));
    }
}
