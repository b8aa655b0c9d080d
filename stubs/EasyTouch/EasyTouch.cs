// Small replacement for the EasyTouch input asset: only the members that the game's example
// scripts call, written from those callers.
using System;
using UnityEngine;

public class Gesture
{
    public GameObject pickedObject;
    public int fingerIndex;

    public Vector3 GetTouchToWorldPoint(float depth) { return Vector3.zero; }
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
}
