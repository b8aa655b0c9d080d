/*
 * Opens an occlusion portal once its door has turned more than 10 degrees of yaw from where it
 * started, so geometry behind stays culled only while the door is shut.
 */
using UnityEngine;

public class DoorOcclusion : MonoBehaviour {

    public Transform Door;
    private OcclusionPortal portal;
    private float startingAngle;

	void Awake () {
        portal = GetComponent(typeof(OcclusionPortal)) as OcclusionPortal;
        startingAngle = Door.localEulerAngles.y; 
	}
	
	void Update () {
        var angle = Door.localRotation.eulerAngles.y;
	    portal.open = (Mathf.Abs(startingAngle - angle) > 10.0f);
	}
}
