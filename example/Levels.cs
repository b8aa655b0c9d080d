// The level scenes and the end screen, built in code as the scene files would hold them. A level
// is three rooms along z: the first holds the battery, the key and the locked door at z = 6; the
// second the runes, the rune table and the scares; the third, past z = 16, the enemy's waypoints
// around a pillar. Bodies stand at y = 1.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static void RegisterLevels()
    {
        // Layer 8 gets the name that Interactable below puts its objects on.
        Engine.LayerNames[8] = "Interactables";
        // Level 1 leads to level 2, and level 2 leads to the completed screen, which fades back to
        // the menu.
        Engine.Scenes["level1"] = () => Level(1, "level2");
        Engine.Scenes["level2"] = () => Level(2, "completed");
        Engine.Scenes["completed"] = () =>
        {
            Fader("Completed", "menu").gameObject.AddComponent<GameCompleted>();
            Text("Escaped", "YOU ESCAPED", 0, 1, 3);
        };
    }

    static void Level(int id, string next)
    {
        // Only level 2 is last, so only its rune table is marked as finishing the game.
        bool last = id == 2;
        var state = Obj("LevelState", 0, 0, 0);
        state.AddComponent<SaveCurrentLevel>().levelID = id;
        state.AddComponent<IncrementLevelLoads>();
        var pad = Obj("PadDetector", 0, 2, 1);
        pad.AddComponent<PadDetector>();
        Text("PadHint", "PLUG IN A CONTROLLER", 0, 2, 1, pad.transform);
        // This one fader, loading the next scene, is shared by the rune table and the enemy's kill
        // script.
        var loader = Fader("LevelLoader", next);

        // The player: its body, eye, the collider the enemy looks for, and its input.
        var player = Obj("Player", 0, 1, 0);
        // Layer 2 is "Ignore Raycast" in Engine.LayerNames.
        player.layer = 2;
        var body = player.AddComponent<CharacterController>();
        // Obj sets world positions even for children, so the eye sits at world y 1.6, which is 0.6
        // above the player's origin.
        var eye = Obj("Camera", 0, 1.6f, 0, player.transform).transform;
        Box("PlayerEnemyCollider", 0, 1, 0, 0.8f, 2, 0.8f, player.transform);
        // Host.Player checks whether this child is active to decide if the player can move. Walk
        // stops as soon as it is deactivated.
        Obj("Controller", 0, 1, 0, player.transform);
        var gaze = player.AddComponent<PlayerInteractionManager>();
        gaze.CenterEyeAnchor = eye;
        gaze.InteractionRange = 2;
        var progress = Text("RuneProgress", "", 0, 1.6f, 1, eye);
        // The rune progress text is a hidden child of the eye.
        progress.gameObject.SetActive(false);
        player.AddComponent<PlayerRunes>().ProgressText = progress;
        var footsteps = player.AddComponent<PlayerFootsteps>();
        footsteps.Controller = body;
        footsteps.Audio = player.AddComponent<AudioSource>();
        // The footsteps' audio source starts at volume 0.
        footsteps.Audio.volume = 0;

        var welcome = Text("WelcomeText", "FIND THE RUNES", 0, 1.6f, 2);
        // WelcomeText lives on its own object and is handed the text to act on.
        Obj("Welcome", 0, 0, 0).AddComponent<WelcomeText>().TextField = welcome.gameObject;
        var hint = Text("Hint", "BRING THEM TO THE TABLE", 2, 1.6f, 2);
        hint.gameObject.AddComponent<LookAtTarget>();
        hint.gameObject.AddComponent<BlinkingText>();

        // The flashlight follows the eye; the ambient light stands in while it is dark.
        var flashlight = Obj("Flashlight", 0, 1.6f, 0);
        // The flashlight starts at eye height, and LerpToCamera is given the eye to follow.
        flashlight.AddComponent<Light>().intensity = 2;
        var toggle = flashlight.AddComponent<FlashlightSwitch>();
        flashlight.AddComponent<FlashlightTwitch>();
        var power = flashlight.AddComponent<FlashlightAcumulator>();
        flashlight.AddComponent<LerpToCamera>().followee = eye;
        var ambient = Obj("FlashlightAmbient", 0, 3, 0).AddComponent<FlashlightAmbient>();
        ambient.AmbientLight = ambient.gameObject.AddComponent<Light>();
        ambient.AmbientLight.intensity = 0.5f;
        // The ambient light and, further down, the enemy get the same switch and accumulator as
        // the flashlight.
        ambient.flashlightSwitch = toggle;
        ambient.flashlightAcumulator = power;

        Audio("BatteryAudio", null);
        Interactable<Battery>("Battery", 0.8f, 1.2f, 1.2f, "TAKE BATTERY");
        var key = Interactable<DoorKey>("DoorKey", -1, 1.2f, 3, "TAKE KEY");
        key.gameObject.AddComponent<AudioSource>();

        // The locked door: the lock panel is what the player uses; the door behind it swings.
        var door = Box("Door", 0, 1.25f, 6, 1.2f, 2.5f, 0.2f);
        // The door is 1.2 m wide at z 6, spanning x −0.6 to 0.6. Each wall is 5 m wide and centred
        // at x ±3.1, so the walls reach x ±0.6 to ±5.6 and leave exactly the door's gap.
        door.AddComponent<HingeJoint>();
        var doorAudio = door.AddComponent<DoorAudio>();
        doorAudio.Open = Audio("DoorOpenAudio", door.transform);
        doorAudio.Close = Audio("DoorCloseAudio", door.transform);
        door.AddComponent<OcclusionPortal>();
        door.AddComponent<DoorOcclusion>().Door = door.transform;
        // The lock has the door's position and size and an empty tip. It is handed the door,
        // itself and the key object.
        var lockPanel = Interactable<RequireKey>("Lock", 0, 1.25f, 6, "", 1.2f, 2.5f, 0.2f);
        lockPanel.Door = door;
        lockPanel.Lock = lockPanel.gameObject;
        lockPanel.Key = key.gameObject;
        lockPanel.Audio = Audio("UnlockAudio", lockPanel.transform);
        // This trigger covers z 3.75 to 5.25, just in front of the locked door.
        var shake = Box("LockedDoorScare", 0, 1, 4.5f, 2, 2, 1.5f);
        shake.GetComponent<BoxCollider>().isTrigger = true;
        var scare = shake.AddComponent<LockedDoorScare>();
        scare.LockScript = lockPanel;
        scare.Door = lockPanel.transform;
        scare.Player = player.transform;
        Audio("RattleAudio", shake.transform);
        Audio("BangAudio", shake.transform);
        Box("WallLeft", -3.1f, 1.5f, 6, 5, 3, 0.2f);
        Box("WallRight", 3.1f, 1.5f, 6, 5, 3, 0.2f);
        // The pillar is centred at (0, 23). The four waypoints below sit at x ±4, z 19 and 27, a
        // square around it.
        Box("Pillar", 0, 1.5f, 23, 2, 3, 2);

        // The second room's scares.
        var opener = Box("OpenDoorScare", 0, 1, 8, 2, 2, 1);
        // This trigger covers z 7.5 to 8.5, just past the door.
        opener.GetComponent<BoxCollider>().isTrigger = true;
        var glide = opener.AddComponent<OpenDoorScare>();
        // The fake opener starts at x −2 and its target is at x 2, across the room at z 9.5.
        glide.FakeOpener = Obj("FakeOpener", -2, 1, 9.5f).transform;
        glide.Target = Obj("FakeOpenerTarget", 2, 1, 9.5f).transform;
        glide.Player = player.transform;
        Audio("CreakAudio", opener.transform);
        var statue = Box("StatueScare", 3, 1, 10, 3, 2, 3);
        // This trigger spans x 1.5 to 4.5 and z 8.5 to 11.5; the statue's head stands at its far
        // corner.
        statue.GetComponent<BoxCollider>().isTrigger = true;
        var stare = statue.AddComponent<StatueScare>();
        stare.Player = player.transform;
        stare.StatueHead = Obj("StatueHead", 4.5f, 1.8f, 11).transform;
        stare.StatueHead.gameObject.AddComponent<AudioSource>();
        stare.LookAtScript = stare.StatueHead.gameObject.AddComponent<StatueHeadLook>();
        stare.Wait = 1;

        // The rune table with a socket for each rune, and the runes.
        var table = Interactable<RuneTable>("RuneTable", 0, 1, 14, "", 1.5f, 1, 1);
        // The table is at z 14, past both runes.
        table.LoadScript = loader;
        table.GameCompleted = last;
        table.gameObject.AddComponent<TeleportEnemy>().Waypoint = Obj("TableWaypoint", -2, 1, 13).transform;
        // Rune 1 lies at (−3, 1.2, 9) and rune 2 at (3, 1.2, 12), both in the second room. Their
        // sockets are table children at x ∓0.4.
        for (int i = 1; i <= 2; i++)
        {
            var rune = Interactable<Rune>("Rune" + i, i == 1 ? -3 : 3, 1.2f, i == 1 ? 9 : 12, "TAKE RUNE");
            rune.gameObject.AddComponent<AudioSource>();
            rune.SocketTransform = Obj("Socket" + i, i == 1 ? -0.4f : 0.4f, 1.5f, 14, table.transform).transform;
        }

        // The enemy, hidden until woken, and its waypoints around the pillar.
        var enemy = Box("Enemy", -4, 1, 19, 0.8f, 2, 0.8f);
        // The enemy starts on Waypoint1's spot at (−4, 1, 19).
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<Animator>();
        var ai = enemy.AddComponent<EnemyAI>();
        ai.Target = player.transform;
        ai.flashlightSwitch = toggle;
        ai.flashlightAcumulator = power;
        ai.Waypoints = new List<Transform>
        {
            Obj("Waypoint1", -4, 1, 19).transform, Obj("Waypoint2", 4, 1, 19).transform,
            Obj("Waypoint3", 4, 1, 27).transform, Obj("Waypoint4", -4, 1, 27).transform,
        };
        var scream = Audio("EnemyAttackAudio", enemy.transform);
        scream.gameObject.AddComponent<EnemyAttackAudio>();
        var kill = enemy.AddComponent<EnemyKillPlayer>();
        kill.LoadScript = loader;
        kill.Target = player.transform;
        kill.AttackAudioSource = scream;
        kill.KillAudioSource = Audio("KillAudio", enemy.transform);
        Audio("AwakeScreamAudio", null);
        // Two separate scripts on the player can wake the same enemy.
        player.AddComponent<ActivateEnemy>().Enemy = ai;
        player.AddComponent<TimeActivateEnemy>().Enemy = ai;
    }

    static GameObject Box(string name, float x, float y, float z, float width, float height, float depth, Transform parent = null)
    {
        var go = Obj(name, x, y, z, parent);
        // The collider's size comes from width, height and depth, with the box centred on the
        // given position.
        go.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
        return go;
    }

    static AudioSource Audio(string name, Transform parent)
    {
        // Obj places these at world origin even when parented, so an audio child does not sit at
        // its parent's position.
        return Obj(name, 0, 0, 0, parent).AddComponent<AudioSource>();
    }

    /// <summary>An object on the Interactables layer with a hidden Tip text.</summary>
    static T Interactable<T>(string name, float x, float y, float z, string tip, float width = 0.3f, float height = 0.3f, float depth = 0.3f) where T : Interactable
    {
        // The item is a box of 0.3 m on each side unless sizes are given. Its tip is a child text
        // 0.3 m above it, hidden until shown.
        var go = Box(name, x, y, z, width, height, depth);
        // Layer 8 is the one RegisterLevels names "Interactables".
        go.layer = 8;
        var item = go.AddComponent<T>();
        item.Tip = Text(name + "Tip", tip, x, y + 0.3f, z, go.transform).gameObject;
        item.Tip.SetActive(false);
        return item;
    }
}
