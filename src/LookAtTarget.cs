/*
 * Turns the object each frame so its forward axis points directly away from the object named
 * Camera.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour {

    private Transform Target;

	void Start () {
        Target = GameObject.Find("Camera").transform;
        transform.rotation = Quaternion.LookRotation(transform.position - Target.position);
	}
	
	void Update () {
        transform.rotation = Quaternion.LookRotation(transform.position - Target.position);
	}
}
