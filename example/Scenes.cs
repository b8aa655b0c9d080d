// What the game's scene files would hold, built in code: one builder per scene name, creating the
// objects and wiring the scripts' fields as the inspector would.
using System;
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        // Each entry is a builder that Engine.LoadNow runs to create that scene. Registering again
        // overwrites entries.
        Engine.Scenes["splash"] = () => Obj("Splash", 0, 0, 0).AddComponent<SplashScreen>();
        Engine.Scenes["loader"] = () => Obj("Loader", 0, 0, 0).AddComponent<LoadScene>();
        Engine.Scenes["menu"] = Menu;
        RegisterLevels();
        Engine.Scenes["easytouch"] = TouchExamples;
        Engine.Scenes["instruction"] = () =>
        {
            Fader("Instruction", "menu").gameObject.AddComponent<Instruction>();
            Text("Controls", "LOOK TO AIM, PRESS TO USE, TILT TO WALK", 0, 1, 3);
            Text("PressKey", "PRESS ANY KEY", 0, 0, 3).gameObject.AddComponent<BlinkingText>();
        };
        Engine.Scenes["rater"] = () =>
        {
            var load = Fader("Rater", "menu");
            // The rater is given its own fader, which loads the menu.
            load.gameObject.AddComponent<ScreamRater>().FadeAndLoadScript = load;
            Text("Question", "LIKE THE SCARES? RATE THE GAME", 0, 1, 3);
        };
        Engine.Scenes["headphones"] = () =>
        {
            Fader("Headphones", "menu").gameObject.AddComponent<Headphones>();
            Text("Notice", "PUT ON YOUR HEADPHONES", 0, 1, 3);
        };
    }

    static void Menu()
    {
        // The menu's fader has an empty scene name.
        Fader("Fader", "");
        Button<NewGameButton>("NewGame", "NEW GAME", 2);
        Button<ContinueButton>("Continue", "CONTINUE", 1.5f);
        Button<ControlsButton>("Controls", "CONTROLS", 1);
        // Menu buttons are texts at z 3, stacked 0.5 apart from y 2 down to 0. Only the level
        // button is given a scene name.
        Button<LevelButton>("Level2", "LEVEL 2", 0.5f).SceneName = "level2";
        Button<ExitButton>("Exit", "EXIT", 0);
        var pad = Obj("PadDetector", 0, -1, 3);
        pad.AddComponent<PadDetector>();
        Text("PadHint", "PLUG IN A CONTROLLER", 0, -1, 3, pad.transform);
    }

    /// <summary>Three cubes on the pickable layers 8, 9 and 10 seen by the camera at pixels (453, 360),
    /// (640, 360) and (827, 360), and a ball below them on no pickable layer at (640, 235).</summary>
    static void TouchExamples()
    {
        // The camera is at z −10, and the cubes are placed at x −3, 0 and 3.
        Obj("Main Camera", 0, 0, -10).AddComponent<Camera>();
        for (int i = 0; i < 3; i++)
        {
            var cube = Box("Cube", 3 * i - 3, 0, 0, 1, 1, 1);
            // The cubes take layers 8, 9 and 10. The ball stays on layer 0.
            cube.layer = 8 + i;
            cube.AddComponent<Renderer>().material.color = new Color(60 / 255f, 143 / 255f, 201 / 255f);
        }
        Obj("Ball", 0, -2, 0).AddComponent<Ball>().gameObject.AddComponent<SphereCollider>();
        Obj("CubeSelect", 0, 0, 0).AddComponent<CubeSelect>();
        Obj("UI", 0, 0, 0).AddComponent<MultiLayerUI>();
        // Prefab takes the marker out of the scene's objects, so it is never woken or updated
        // itself and serves only as a template. FingerTouch is added to that template.
        var marker = Engine.Prefab(new GameObject("Finger"));
        marker.AddComponent<FingerTouch>();
        Obj("Touches", 0, 0, 0).AddComponent<MutliFingersScreenTouch>().touchGameObject = marker;
        Obj("Examples", 0, 0, 0).AddComponent<LoadExamples>();
        EasyTouch.SetEnableAutoSelect(true);
        // 7 << 8 is 1792, which sets bits 8, 9 and 10, exactly the cubes' layers. A tap on the
        // ball therefore picks nothing.
        EasyTouch.Set3DPickableLayer(7 << 8);
    }

    static GameObject Obj(string name, float x, float y, float z, Transform parent = null)
    {
        var go = new GameObject(name);
        // Parenting comes first and the world position is set after it, so every coordinate given
        // to Obj is a world coordinate.
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static TextMesh Text(string name, string text, float x, float y, float z, Transform parent = null)
    {
        var mesh = Obj(name, x, y, z, parent).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    static T Button<T>(string name, string label, float y) where T : MenuButton
    {
        // Buttons are texts centred at x 0 and z 3, carrying the button script.
        return Text(name, label, 0, y, 3).gameObject.AddComponent<T>();
    }

    /// <summary>A FadeAndLoad with its ScreenFader and their blank cover.</summary>
    static FadeAndLoad Fader(string name, string sceneName)
    {
        // The ScreenFader and the FadeAndLoad share one object, and the fader gets a blank texture
        // as its cover.
        var go = Obj(name, 0, 0, 0);
        go.AddComponent<ScreenFader>().FadeTexture = new Texture();
        var load = go.AddComponent<FadeAndLoad>();
        load.SceneName = sceneName;
        return load;
    }
}
