/*
 * Checks the boot, menu and notice screens by starting a scene, sending clicks or key presses,
 * then reading the loaded scene, LoadScene.NextSceneName, or the alpha of the last drawn fade
 * cover.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void BootReachesTheMenuWithNoAd()
    {
        Host.Start("splash");
        // Within 0.1 seconds the splash passes through the loader to the menu; ads end up
        // initialized, yet none is shown at boot.
        Run("wait 0.1");
        Assert.Equal("menu", Scene);
        Assert.Contains("== scene loader", Output);
        Assert.True(UnityEngine.Advertisements.Advertisement.isInitialized);
        Assert.DoesNotContain("[ad]", Output);
    }

    [Fact]
    public void ScreensFadeInAndOutAndForceSceneNameOverridesTheTarget()
    {
        Host.Start("menu");
        // Cover is near 1 at once, about half after one second, and nothing is drawn after 2.1
        // seconds, so the fade-in runs for about two seconds.
        Run("wait 0.02");
        Assert.InRange(Cover, 0.98f, 1f);
        Run("wait 1");
        Assert.InRange(Cover, 0.45f, 0.55f);
        Run("wait 1.1");
        Assert.Empty(Graphics.drawn);

        // Loading starts a fade-out, with the cover at 0.5–0.7 after 0.06 seconds, and the scene
        // changes within 0.26 seconds.
        Run("send Fader Load instruction", "wait 0.06");
        Assert.InRange(Cover, 0.5f, 0.7f);
        Run("wait 0.2");
        Assert.Equal("instruction", Scene);

        var fader = GameObject.Find("Instruction").GetComponent<FadeAndLoad>();
        // With ForceSceneName set, SceneName takes precedence over Load's argument, so asking for
        // level1 lands on headphones.
        fader.ForceSceneName = true;
        fader.SceneName = "headphones";
        Run("send Instruction Load level1", "wait 0.2");
        Assert.Equal("headphones", Scene);
    }

    [Fact]
    public void NewGameAsksForLevelOne()
    {
        Host.Start("menu");
        Run("send NewGame Click", "wait 0.2");
        Assert.Equal("level1", LoadScene.NextSceneName);
    }

    [Fact]
    public void ContinueHidesAtLevelOneAndResumesTheSavedLevel()
    {
        Host.Start("menu");
        Run("wait 0.1");
        Assert.Null(GameObject.Find("Continue"));

        Gamestate.CurrentLevel = 2;
        Host.Start("menu");
        Run("wait 0.1", "send Continue Click", "wait 0.2");
        Assert.Equal("level2", LoadScene.NextSceneName);
    }

    [Fact]
    public void ControlsShowTheInstructionUntilAKeyIsPressed()
    {
        Host.Start("menu");
        Run("send Controls Click", "wait 1");
        Assert.Equal("instruction", Scene);
        Run("wait 2");
        Assert.Equal("instruction", Scene);
        // The instruction screen stays for three seconds without input, and a key returns to the
        // menu within 0.3 seconds.
        Run("key", "wait 0.3");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void LevelButtonLoadsItsSceneAndExitQuits()
    {
        Host.Start("menu");
        Run("send Level2 Click", "wait 0.2");
        Assert.Equal("level2", LoadScene.NextSceneName);

        Host.Start("menu");
        Run("send Exit Click");
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void HeadphonesNoticeLeavesOnAKeyOrAfterThreeSeconds()
    {
        Host.Start("headphones");
        Run("wait 1", "key", "wait 0.3");
        Assert.Equal("menu", Scene);

        Host.Start("headphones");
        // Without a key the notice is still up at 2.8 seconds and gone by 3.2.
        Run("wait 2.8");
        Assert.Equal("headphones", Scene);
        Run("wait 0.4");
        Assert.Equal("menu", Scene);
    }
}
