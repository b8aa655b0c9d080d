/*
 * Drives the level scenes through the host's command strings and checks the game from outside:
 * objects that appear or vanish by name, component fields, and the sound and scene lines written
 * to the captured console. Each test starts a level with Host.Start and feeds commands through
 * Run, often reusing the shared ThroughTheDoor and BothRunes sequences so that later checks begin
 * past the door. Timings are asserted as windows, with one check just before an expected moment
 * and one just after, so each bound is fixed by two waits.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    static GameObject Find(string name) { return GameObject.Find(name); }
    /// <summary>
    /// Get dereferences whatever Find returns, so it is only called for names still present;
    /// absence is checked with Find and Assert.Null instead.
    /// </summary>
    static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    [Fact]
    public void TextsShowBlinkFaceAwayAndFollow()
    {
        Host.Start("level1");
        // A wait of 2.9 then 0.2 more places the welcome text's removal between 2.9 and 3.1
        // seconds after the start.
        Run("wait 2.9");
        Assert.NotNull(Find("WelcomeText"));
        Run("wait 0.2");
        Assert.Null(Find("WelcomeText"));
        // low starts at the top of the 0..1 alpha range and high at the bottom, so the first
        // sample replaces both; 40 samples 0.02 apart span 0.8 seconds, in which the hint's alpha
        // must dip to 0.5–0.6 and rise to 0.9–1.
        float low = 1, high = 0;
        for (int i = 0; i < 40; i++)
        {
            Run("wait 0.02");
            float a = Get<TextMesh>("Hint").color.a;
            low = System.Math.Min(low, a);
            high = Mathf.Max(high, a);
        }
        Assert.InRange(low, 0.5f, 0.6f);
        Assert.InRange(high, 0.9f, 1f);
        var hint = Find("Hint").transform;
        // Less than one degree between the hint's forward axis and the camera-to-hint direction
        // means the hint faces the same way the camera looks at it.
        Assert.InRange(Vector3.Angle(hint.forward, hint.position - Find("Camera").transform.position), 0, 1);
        Run("walk 0 1 1");
        // After a walk the flashlight must sit on the camera's position to three decimal places,
        // so it moves with the camera.
        Assert.Equal(0, Vector3.Distance(Find("Flashlight").transform.position, Find("Camera").transform.position), 3);
    }

    [Fact]
    public void PadDetectorHidesItsHintWhileAControllerIsPlugged()
    {
        Host.Start("level1");
        Run("wait 0.1");
        Assert.NotNull(Find("PadHint"));
        // "pad Gamepad" plugs a controller and a bare "pad" unplugs it; each change is checked
        // after a 0.1 second wait rather than at once.
        Run("pad Gamepad", "wait 0.1");
        Assert.Null(Find("PadHint"));
        Run("pad", "wait 0.1");
        Assert.NotNull(Find("PadHint"));
    }

    [Fact]
    public void LevelsSaveTheirIdAndCountLoads()
    {
        Host.Start("level2");
        Run("wait 0.1");
        // The base constructor gives fresh saved data, so two starts count exactly 2 loads, while
        // CurrentLevel follows the last level started.
        Assert.Equal(2, Gamestate.CurrentLevel);
        Host.Start("level1");
        Run("wait 0.1");
        Assert.Equal(1, Gamestate.CurrentLevel);
        Assert.Equal(2, Gamestate.NumLevelLoads);
    }

    [Fact]
    public void GazeShowsAndHidesTipsAndInteractsOnlyWithWhatIsLookedAt()
    {
        Host.Start("level1");
        // Interacting before looking at anything must neither take the battery nor play any sound.
        Run("wait 0.1", "send Player TryInteract", "wait 0.1");
        Assert.NotNull(Find("Battery"));
        Assert.DoesNotContain("[sound]", Output);
        Run("look Battery", "wait 0.1");
        Assert.NotNull(Find("BatteryTip"));
        Run("look Hint", "wait 0.1");
        Assert.Null(Find("BatteryTip"));
    }

    [Fact]
    public void FlashlightTogglesDrainsDimsAndTakesBatteries()
    {
        Host.Start("level1");
        var light = Get<Light>("Flashlight");
        var ambient = Get<Light>("FlashlightAmbient");
        // The first Toggle switches the light off, so it starts on; after two seconds off, the
        // ambient light is lit and Power reads 60 to one decimal place.
        Run("send Flashlight Toggle", "wait 2");
        Assert.False(light.enabled);
        Assert.InRange(ambient.intensity, 0.1f, 0.5f);
        Assert.Equal(60, Get<FlashlightAcumulator>("Flashlight").Power, 1);
        Run("send Flashlight Toggle", "wait 0.1");
        Assert.True(Get<FlashlightSwitch>("Flashlight").On);
        Assert.Equal(0, ambient.intensity);
        // After 45 seconds lit, the intensity has fallen to 1.4–1.6 and the twitch chance is
        // 0.2–0.3; taking the battery then sets the intensity back to exactly 2.
        Run("wait 45");
        Assert.InRange(light.intensity, 1.4f, 1.6f);
        Assert.InRange(Get<FlashlightTwitch>("Flashlight").TwitchProbability, 0.2f, 0.3f);
        Run("look Battery", "wait 0.1", "send Player TryInteract", "wait 0.1");
        Assert.Contains("[sound] BatteryAudio", Output);
        Assert.Null(Find("Battery"));
        Assert.Equal(2, light.intensity);
    }

    [Fact]
    public void KeyUnlocksTheDoorWhichSoundsAndOpensItsPortal()
    {
        Host.Start("level1");
        // Reaching the lock without the key plays its rattle and turns it off zero yaw; its tip
        // reads KEY MISSING, and walking on to z 7 prints the blocked message instead of passing.
        Run("walk 0 1 4.8", "wait 0.3");
        Assert.Contains("[sound] RattleAudio", Output);
        Assert.NotEqual(0, Find("Lock").transform.localEulerAngles.y);
        Run("look Lock", "wait 0.1");
        Assert.Equal("KEY MISSING", Get<TextMesh>("LockTip").text);
        Run("walk 0 1 7");
        Assert.Contains("The way is blocked", Output);

        // Restarting level1 gives a fresh scene, but Output keeps the first pass's lines, so the
        // Contains checks below see both passes.
        Host.Start("level1");
        Run(ThroughTheDoor);
        Assert.Contains("[sound] DoorKey", Output);
        Assert.Contains("[sound] UnlockAudio", Output);
        Assert.Null(Find("Lock"));
        Assert.Null(Find("DoorKey"));
        Assert.Contains("[sound] DoorOpenAudio", Output);
        Assert.True(Get<OcclusionPortal>("Door").open);
        // One second after opening, the door plays its closing sound and its occlusion portal is
        // shut again.
        Run("wait 1");
        Assert.Contains("[sound] DoorCloseAudio", Output);
        Assert.False(Get<OcclusionPortal>("Door").open);
    }

    [Fact]
    public void RunesCountParkInTheirSocketsAndWakeTheEnemy()
    {
        Host.Start("level1");
        Run(ThroughTheDoor);
        // Taking one of the two runes shows 1/2 and parents it under Socket1. The enemy already
        // exists here, long before the 120 second timer checked in the enemy test, and Player no
        // longer has TimeActivateEnemy.
        Run("walk -2 1 9", "look Rune1", "wait 0.1", "send Player TryInteract", "wait 0.1");
        Assert.Contains("[sound] Rune1", Output);
        Assert.Equal("1/2", Get<TextMesh>("RuneProgress").text);
        Assert.Equal("Socket1", Find("Rune1").transform.parent.name);
        Assert.NotNull(Find("Enemy"));
        Assert.Null(Get<TimeActivateEnemy>("Player"));
        Run("wait 2");
        Assert.Null(Find("RuneProgress"));
    }

    [Fact]
    public void RuneTableWaitsForAllRunesThenLoadsTheNextLevel()
    {
        Host.Start("level1");
        Run(ThroughTheDoor);
        // With no runes taken, the tip reads 0/2 and the interaction leaves the scene on level1
        // for at least half a second.
        Run("send Flashlight Toggle", "walk 0 1 12.6", "look RuneTable", "wait 0.1", "send Player TryInteract", "wait 0.5");
        Assert.Equal("COLLECTED RUNES: 0/2", Get<TextMesh>("RuneTableTip").text);
        Assert.Equal("level1", Scene);
        Run(BothRunes);
        Assert.Equal("CONTINUE JOURNEY", Get<TextMesh>("RuneTableTip").text);
        // CurrentLevel changes to 2 at the interaction itself, before the scene change that
        // follows within 0.3 seconds.
        Run("send Player TryInteract");
        Assert.Equal(2, Gamestate.CurrentLevel);
        Run("wait 0.3");
        Assert.Equal("level2", Scene);
    }

    [Fact]
    public void ScaresGlideTheOpenerAndWakeTheStatueAfterAGaze()
    {
        Host.Start("level1");
        Run(ThroughTheDoor);
        // Stepping to z 8 plays the creak and removes both FakeOpener objects within a second.
        Run("walk 0 1 8", "wait 1");
        Assert.Contains("[sound] CreakAudio", Output);
        Assert.Null(Find("FakeOpener"));
        Assert.Null(Find("FakeOpenerTarget"));
        // Looking at Rune2 for two seconds does not wake the statue; gazing at StatueHead does so
        // after more than 0.9 and at most 1.1 seconds, and enables StatueHeadLook.
        Run("walk 2.5 1 10", "look Rune2", "wait 2");
        Assert.DoesNotContain("[sound] StatueHead", Output);
        Run("look StatueHead", "wait 0.9");
        Assert.DoesNotContain("[sound] StatueHead", Output);
        Run("wait 0.2");
        Assert.Contains("[sound] StatueHead", Output);
        Assert.True(Get<StatueHeadLook>("StatueHead").enabled);
    }

    [Fact]
    public void EnemyWakesAfterTheDelayAtTheFarthestWaypointAndPatrols()
    {
        Host.Start("level1");
        // Waits of 119 and 2 place the wake time between 119 and 121 seconds. At waking, the enemy
        // stands on Waypoint3 to three decimals; four seconds later it has moved 0.1–2 units away,
        // with an animator Velocity of 0.8.
        Run("wait 119");
        Assert.Null(Find("Enemy"));
        Run("wait 2");
        Assert.Contains("[sound] AwakeScreamAudio", Output);
        var enemy = Find("Enemy").transform;
        Assert.Equal(0, Vector3.Distance(enemy.position, Find("Waypoint3").transform.position), 3);
        Run("wait 4");
        Assert.InRange(Vector3.Distance(enemy.position, Find("Waypoint3").transform.position), 0.1f, 2);
        Assert.Equal(0.8f, Get<Animator>("Enemy").GetFloat("Velocity"), 3);
    }

    [Fact]
    public void EnemySeesFartherWithTheFlashlightNotThroughWallsAndGivesUp()
    {
        Host.Start("level1");
        // The flashlight is switched off before the enemy wakes. ResetPath after each Warp drops
        // any route, so the enemy stays where it is placed while it is checked.
        Run("send Flashlight Toggle", "wait 121");
        var enemy = Get<EnemyAI>("Enemy");
        var agent = Get<NavMeshAgent>("Enemy");
        agent.Warp(new Vector3(0, 1, 8));
        agent.ResetPath();
        enemy.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));
        Run("walk 0 1 4.5", "wait 0.1");
        Assert.False(enemy.Attacking);

        // Here the enemy is 8 units away along x, facing the player at x 0. With the light off it
        // does not attack; switching the light on at the same spot starts an attack at speed 2.4.
        agent.Warp(new Vector3(8, 1, 4.5f));
        agent.ResetPath();
        enemy.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
        Run("wait 0.1");
        Assert.False(enemy.Attacking);
        Run("send Flashlight Toggle", "wait 0.1");
        Assert.True(enemy.Attacking);
        Assert.Contains("[sound] EnemyAttackAudio", Output);
        Assert.Equal(2.4f, agent.speed);
        // With the light off and the player stepping to x -4, 12 units away, the attack ends
        // within 0.5 seconds while the attack audio is partway through its fade, strictly between
        // 0 and 1.
        Run("send Flashlight Toggle", "walk -4 1 4.5", "wait 0.5");
        Assert.False(enemy.Attacking);
        Assert.InRange(Get<AudioSource>("EnemyAttackAudio").volume, 0.01f, 0.99f);
    }

    [Fact]
    public void EnemyKillsAPlayerInItsWayAndTheLevelStartsAgain()
    {
        Host.Start("level1");
        // The light stays off while the enemy wakes and during the door sequence, then is switched
        // on before walking to the enemy's recorded position.
        Run("wait 121", "send Flashlight Toggle");
        Run(ThroughTheDoor);
        var enemy = Find("Enemy").transform.position;
        Run("send Flashlight Toggle", string.Format("walk {0} 1 {1}", enemy.x, enemy.z), "wait 1");
        Assert.Contains("[sound] KillAudio", Output);
        Assert.Null(Find("Controller"));
        Assert.True(Get<FlashlightSwitch>("Flashlight").On);
        // After the kill, the enemy stands 0.8 units from the player to two decimals, Controller
        // is gone and the flashlight is on.
        Assert.Equal(0.8f, Vector3.Distance(Find("Enemy").transform.position, Find("Player").transform.position), 2);
        Run("wait 1.2");
        // Split yields one piece more than there are markers, so the result 2 means level1 was
        // entered a second time after the kill.
        Assert.Equal(2, Output.Split("== scene level1").Length - 1);
    }

    [Fact]
    public void TheLastTableEndsTheGameThroughTheKillInTheCompletedScreen()
    {
        // On level2 the last table resets CurrentLevel to 1, forces the loader's scene name and
        // sets the enemy's DayRange to 100; completed appears within 2 seconds and menu 3.2
        // seconds after that.
        Host.Start("level2");
        Run(ThroughTheDoor);
        Run("send Flashlight Toggle");
        Run(BothRunes);
        Run("send Player TryInteract");
        Assert.Equal(1, Gamestate.CurrentLevel);
        Assert.True(Get<FadeAndLoad>("LevelLoader").ForceSceneName);
        Assert.Equal(100, Get<EnemyAI>("Enemy").DayRange);
        Run("wait 2");
        Assert.Equal("completed", Scene);
        Run("wait 3.2");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void FootstepsSoundWhileWalking()
    {
        Host.Start("level1");
        // The footstep source is on Player: a walk raises its volume to 0.7–1, and half a second
        // standing still drops it to 0.
        var steps = Get<AudioSource>("Player");
        Run("walk 0 1 1");
        Assert.InRange(steps.volume, 0.7f, 1);
        Run("wait 0.5");
        Assert.Equal(0, steps.volume);
    }
}
