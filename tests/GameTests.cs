/*
 * xUnit tests that each reset the engine's static state, build a new SceneHost and drive it with
 * the console program's text commands, then check positions, timer text, slider, health and time
 * scale. Vectors are compared through their two-decimal text. Parallel runs are off because
 * Engine, Input, Time, GUI and the object list are static and shared by every test.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a fresh scene, built and driven as example/ does.
public class GameTests
{
    private readonly SceneHost game;
    private readonly CameraTP tp;

    public GameTests()
    {
        // GameObject.all is static, so without the reset, objects from earlier tests would keep
        // running in each frame and tag lookups could find an old player or camera.
        Engine.Reset();
        game = new();
        tp = game.mainCamera.GetComponent<CameraTP>();
    }

    /// <summary>
    /// Comparing text applies Vector3's rounding and its dropping of "-0.00".
    /// </summary>
    private static void At(string expected, Vector3 actual) => Assert.Equal(expected, actual.ToString());

    [Fact]
    public void PlayerMovesAtSpeedAndFourTimesThatWithShift()
    {
        // One second is 50 frames with Horizontal at 1, expected to carry the player 2 units; with
        // shift the next second adds 8, four times as far.
        game.Run("move 1 1 0");
        At("(2.00, 0.00, 0.00)", game.player.transform.position);
        game.Run("move 1 1 0 shift");
        At("(10.00, 0.00, 0.00)", game.player.transform.position);
    }

    [Fact]
    public void PlayerTurnsToTheMouseOnTheGroundAndKeepsFacingWhenItMisses()
    {
        // A point right of centre at mid height is expected to turn the player toward +x.
        game.Run("mouse 700 300");
        At("(1.00, 0.00, 0.00)", game.player.transform.forward);
        game.mainCamera.transform.rotation = Quaternion.identity;
        // With the camera looking straight along +z, y 599 gives the ray an upward slope that
        // never meets the ground, so the facing is expected to stay.
        game.Run("mouse 400 599");
        At("(1.00, 0.00, 0.00)", game.player.transform.forward);
    }

    [Fact]
    public void CameraFollowClosesTenPercentOfTheGapEachStep()
    {
        // The first frame runs Start; after the player jumps to x 10, one more frame moves the
        // camera from x 0 to 1, a tenth of the gap.
        game.Run("wait 0.02");
        game.player.transform.position = new(10, 0, 0);
        game.Run("wait 0.02");
        At("(1.00, 12.00, -10.00)", game.followCamera.transform.position);
    }

    [Fact]
    public void CameraTPFollowsAndScrollEasesToTheLimitPassed()
    {
        game.Run("move 1 1 0");
        At("(2.00, 10.00, -8.00)", game.mainCamera.transform.position);
        // One frame of scroll 0.5 is expected to add 0.5 up and 0.5 back to the offset.
        game.Run("scroll 0.5");
        At("(0.00, 10.50, -8.50)", tp.offset);
        // Scroll 6 overshoots offsetMax; after two seconds the offset is expected to rest at (0,
        // 15, -12), not beyond.
        game.Run("scroll 6");
        game.Run("wait 2");
        At("(2.00, 15.00, -12.00)", game.mainCamera.transform.position);
        At("(0.00, 15.00, -12.00)", tp.offset);
        game.Run("scroll -11");
        game.Run("wait 3");
        At("(0.00, 5.00, -4.00)", tp.offset);
    }

    [Fact]
    public void CameraTPTurnsTheWorldAroundThePlayer()
    {
        // A quarter turn about the player at the origin carries the world from (0, 0, 5) to (5, 0,
        // 0), and its facing from +z to +x.
        game.Run("key q");
        At("(5.00, 0.00, 0.00)", game.world.transform.position);
        At("(1.00, 0.00, 0.00)", game.world.transform.forward);
        game.Run("key e");
        At("(0.00, 0.00, 5.00)", game.world.transform.position);
    }

    [Fact]
    public void CameraTPWithoutWorldLogsAndWithoutPlayerDisablesItself()
    {
        StringWriter log = new();
        // Debug.Log writes to Console, so the message can be read from this writer.
        Console.SetOut(log);
        // A second CameraTP with no player set is expected to disable itself during the frame.
        CameraTP withoutPlayer = new GameObject("Camera").AddComponent<CameraTP>();
        tp.tWorldContainer = null;
        game.Run("key q");
        Assert.Contains("Please add world container to script", log.ToString());
        Assert.False(withoutPlayer.enabled);
    }

    [Fact]
    public void CountDownRoundsUpAndStandsStillWhilePaused()
    {
        Text text = game.hud.GetComponent<Text>();
        // Sixty seconds shown rounded up: after 0.02 s, 59.98 reads "01 : 00"; after 1.02 s, 58.98
        // reads "00 : 59".
        game.Run("wait 0.02");
        Assert.Equal("01 : 00", text.text);
        game.Run("wait 1");
        Assert.Equal("00 : 59", text.text);
        game.Run("pause");
        // While paused, timeScale is 0, so every frame has a deltaTime of 0 and the timer cannot
        // move.
        game.Run("wait 5");
        Assert.Equal("00 : 59", text.text);
    }

    [Fact]
    public void CountDownTurnsSixtyExtraIntoTwoMinutesAndHitsAtZero()
    {
        CountDown countDown = game.hud.GetComponent<CountDown>();
        // Thirty extra shows on the slider; the next thirty makes sixty, expected to become 120
        // seconds, so the timer reaches 60 + 120 = 180 and the slider returns to 0.
        game.Run("bonus 30");
        Assert.Equal(30, game.hud.GetComponent<Slider>().value);
        game.Run("bonus 30");
        Assert.Equal(180, countDown.countDown);
        Assert.Equal(0, game.hud.GetComponent<Slider>().value);
        countDown.countDown = 0;
        // With the timer at zero, the test expects health to fall from 100 to -1900 over these two
        // frames.
        game.Run("wait 0.04");
        Assert.Equal(-1900, game.player.GetComponent<PlayerHealth>().currentHealth);
    }

    [Fact]
    public void EnemyHitsOnlyThePlayerInRangeWhileAlive()
    {
        PlayerHealth health = game.player.GetComponent<PlayerHealth>();
        Animator animator = game.enemy.GetComponent<Animator>();
        // The enemy's own collider is not the player's, so no attack is expected.
        game.enemy.SendMessage("OnTriggerEnter", game.enemy.GetComponent<Collider>());
        Assert.False(animator.GetBool("Attack"));
        game.Run("enter");
        Assert.True(animator.GetBool("Attack"));
        Assert.Equal(95, health.currentHealth);
        // 0.52 s is 26 frames, expected to bring one more hit of 5.
        game.Run("wait 0.52");
        Assert.Equal(90, health.currentHealth);
        game.Run("exit");
        game.Run("wait 1");
        Assert.False(animator.GetBool("Attack"));
        Assert.Equal(90, health.currentHealth);
        // An enemy at zero health is expected to do no damage on contact.
        game.enemy.GetComponent<EnemyHealth>().currHealth = 0;
        game.Run("enter");
        Assert.Equal(90, health.currentHealth);
    }

    [Fact]
    public void EndSceneButtonsQuitAndShowTheAd()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        // (10, 10) lies outside both end-screen buttons, so nothing changes.
        game.Run("click 10 10");
        Assert.Equal(1, Time.timeScale);
        // The right button shows the ad; the stub's Show sets timeScale to 0 when the options ask
        // for a pause.
        game.Run("click 600 500");
        Assert.Equal(0, Time.timeScale);
        Assert.False(quit);
        game.Run("click 100 500");
        Assert.True(quit);
    }

    [Fact]
    public void AfterAdShowsTheCanvasAndResumesAfterTheAd()
    {
        Canvas canvas = game.afterAdCanvas.GetComponent<Canvas>();
        game.Run("showcanvas");
        Assert.True(canvas.enabled);
        game.Run("pause");
        Assert.Equal(0, Time.timeScale);
        // A second pause is expected to toggle timeScale back to 1.
        game.Run("pause");
        Assert.Equal(1, Time.timeScale);
        game.Run("click 600 500");
        // After the ad pauses the game, resume is expected to hide the canvas and restore
        // timeScale to 1.
        game.Run("resume");
        Assert.False(canvas.enabled);
        Assert.Equal(1, Time.timeScale);
    }
}
