/*
 * Fades a footstep loop in while the character controller moves faster than VelocityThreshold, and
 * out when it slows. SetIsWalking acts only when the state changes, and it stops any running fade
 * before starting the other, so two fades never fight over the volume.
 */
using UnityEngine;
using System.Collections;

public class PlayerFootsteps : MonoBehaviour {

    public CharacterController Controller;
    public AudioSource Audio;
    [Range(0.0f, 2.0f)]
    public float VelocityThreshold = 1.0f;
    private bool isPlaying = false;

    void Update()
    {
        SetIsWalking(Controller.velocity.magnitude > VelocityThreshold);
    }
    
    public void SetIsWalking(bool value)
    {
        if (!isPlaying && value)
        {
            StopCoroutine("StartAudio");
            StopCoroutine("StopAudio");
            StartCoroutine("StartAudio");
        }
        else if (isPlaying && !value)
        {
            StopCoroutine("StartAudio");
            StopCoroutine("StopAudio");
            StartCoroutine("StopAudio");
        }
    }

    IEnumerator StartAudio()
    {
        // isPlaying flips as the fade begins, so a reversal mid-fade is caught by SetIsWalking.
        isPlaying = true;
        while (Audio.volume < 1f)
        {
            // At 10 per second, a full fade from 0 to 1 takes about a tenth of a second.
            Audio.volume += Time.deltaTime * 10;
            yield return new WaitForSeconds(0.0f);
        }
        yield return null;
    }

    IEnumerator StopAudio()
    {
        isPlaying = false;
        while (Audio.volume > 0f)
        {
            Audio.volume -= Time.deltaTime * 10;
            yield return new WaitForSeconds(0.0f);
        }
        yield return null;
    }
}
