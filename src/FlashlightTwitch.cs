/*
 * Makes the flashlight flicker. Once a second it rolls against TwitchProbability, and if the light
 * is on and not already flickering, it toggles the Light randomly each frame for up to a second.
 * FlashlightAcumulator drives TwitchProbability from the battery level.
 */
using UnityEngine;
using System.Collections;

public class FlashlightTwitch : MonoBehaviour {

    [Range(0.0f, 1.0f)]
    public float TwitchProbability =  0.1f;
    private FlashlightSwitch flashlight;
    private Light _light;
    private bool isTwitching;

    void Awake()
    {
        _light = GetComponent(typeof(Light)) as Light;
    }

	void Start () {
        flashlight = GetComponent(typeof(FlashlightSwitch)) as FlashlightSwitch;
        InvokeRepeating("checkTwitching", -1, 1.0f);
	}

    public void Twitch()
    {
        StartCoroutine("startTwitching");
    }

    IEnumerator startTwitching()
    {
        isTwitching = true;
        // The flicker lasts a random time between 0 and 1 second.
        yield return new WaitForSeconds(Random.Range(0, 1.0f));
        isTwitching = false;
        // Sets On to its own value, so FlashlightSwitch reapplies the light state after the flicker
        // left it random.
        flashlight.On = flashlight.On;
        yield return null;
    }

    void checkTwitching()
    {
        // Skipping while isTwitching keeps two flicker coroutines from overlapping.
        if (!isTwitching && flashlight.On && Random.Range(0.0f, 1.0f) < TwitchProbability)
        {
            Twitch();
        }
    }
	
	void Update () {
	    if (isTwitching)
        {
            // While flickering, the light is on in any given frame with a 70% chance.
            var state = Random.Range(0.0f, 1.0f) < 0.7f;
            _light.enabled = state;
        }
	}
}
