/*
 * When the player enters the trigger while the linked door is still locked, rattles the door by
 * swinging its yaw along a sine wave and plays every child audio source for Duration seconds.
 */
using UnityEngine;
using System.Collections;

public class LockedDoorScare : MonoBehaviour {

    public RequireKey LockScript;
    public Transform Door;

    private bool active = false;
    public Transform Player;
    public Component[] Audios;

    public float Amplitude = 2.0f;
    public float Frequency = 4.0f;
    public float Duration = 2.0f;

    void Start()
    {
        // Replaces any array set in the inspector with the child AudioSources.
        Audios = GetComponentsInChildren(typeof(AudioSource));
    }

    void OnTriggerEnter(Collider collider)
    {
        // The active check stops a second entry from restarting a scare that is already running;
        // once it ends, a new entry can trigger it again.
        if ((collider.transform == Player) && LockScript.IsLocked && !active)
        {
            StartCoroutine("execute");
        }
    }

    void Update()
    {
        if (active)
        {
            // Yaw swings between -Amplitude and +Amplitude degrees at Frequency radians per
            // second.
            Door.localEulerAngles = new Vector3(Door.localEulerAngles.x, Amplitude * Mathf.Sin(Frequency * Time.time), Door.localEulerAngles.z);
        }
    }

    IEnumerator execute()
    {
        active = true;
        foreach (AudioSource audio in Audios)
        {
            audio.Play();
        }
        yield return new WaitForSeconds(Duration);
        active = false;
        yield return null;
    }
}
