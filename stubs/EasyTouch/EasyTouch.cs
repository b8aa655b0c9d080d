// Small replacement for the EasyTouch input asset: only the members that the game's example
// scripts call, written from those callers. A tap from the host raises On_TouchStart, then
// On_SimpleTap; with auto-select on, the gesture picks what a ray from the main camera through the
// tapped pixel hits on the pickable layers.
using System;
using UnityEngine;

public class Gesture
{
    public GameObject pickedObject;
    public int fingerIndex;
    internal Vector3 pixel;

    public Vector3 GetTouchToWorldPoint(float depth) { return Camera.main.ScreenToWorldPoint(new Vector3(pixel.x, pixel.y, depth)); }
}

public static class EasyTouch
{
    public static event Action<Gesture> On_TouchStart;
    public static event Action<Gesture> On_SimpleTap;

    static bool autoSelect = true, autoUpdate;
    static LayerMask pickableLayers = Physics.DefaultRaycastLayers;

    public static void SetEnableAutoSelect(bool enable) { autoSelect = enable; }
    public static void SetAutoUpdatePickedObject(bool value) { autoUpdate = value; }
    public static LayerMask Get3DPickableLayer() { return pickableLayers; }
    public static void Set3DPickableLayer(LayerMask mask) { pickableLayers = mask; }

    /// <summary>One finger taps the screen at pixel x, y.</summary>
    public static void Tap(float x, float y)
    {
        var gesture = new Gesture { pixel = new Vector3(x, y, 0) };
        var ray = Camera.main.ScreenPointToRay(gesture.pixel);
        if (autoSelect && Physics.Raycast(ray.origin, ray.direction, out var hit, float.MaxValue, pickableLayers))
            gesture.pickedObject = hit.transform.gameObject;
        On_TouchStart?.Invoke(gesture);
        On_SimpleTap?.Invoke(gesture);
    }
}
