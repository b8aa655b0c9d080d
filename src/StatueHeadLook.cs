/*
 * Turns the statue head about its own up axis toward the object named Player, ignoring height
 * differences.
 */
using UnityEngine;

public class StatueHeadLook : MonoBehaviour {

    private Transform Target;

	void Start () {
        Target = GameObject.Find("Player").transform;
	}

    void Update()
    {
        Quaternion rot = Quaternion.LookRotation(Vector3.ProjectOnPlane(Target.position - transform.position, transform.up), transform.up);
        // A Slerp factor of deltaTime * 20 makes the turn nearly immediate at normal frame rates.
        transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 20);
    }
}
