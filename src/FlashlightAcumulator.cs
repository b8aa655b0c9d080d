/*
 * Drains the flashlight's battery while it is switched on. Below FadeThreshold it dims the light
 * and raises the flicker chance in step. It needs Light, FlashlightTwitch and FlashlightSwitch on
 * the same object, and AddPower recharges it.
 */
using UnityEngine;

public class FlashlightAcumulator : MonoBehaviour {

    private Light _light;
    private float startingIntensity;
    private FlashlightTwitch twitch;
    private FlashlightSwitch flashlightSwitch;

    public float Power = 60.0f;
    public float FadeThreshold = 20.0f;

	void Awake()
    {
        _light = GetComponent(typeof(Light)) as Light;
        startingIntensity = _light.intensity;
        twitch = GetComponent(typeof(FlashlightTwitch)) as FlashlightTwitch;
        flashlightSwitch = GetComponent(typeof(FlashlightSwitch)) as FlashlightSwitch;
        // Flicker starts disabled, and Update sets it only after power drops below the threshold.
        twitch.TwitchProbability = 0.0f;
    }

    public void AddPower(float value)
    {
        Power += value;
        // Only a recharge that reaches the threshold restores full intensity; below it, Update
        // keeps the dimmed values.
        if (Power >= FadeThreshold)
        {
            _light.intensity = startingIntensity;
            twitch.TwitchProbability = 0.0f;
        }
    }

    void Update()
    {
        if (flashlightSwitch.On)
        {
            Power -= Time.deltaTime;
            Power = Mathf.Max(Power, 0);
        }

        if (Power < FadeThreshold)
        {
            // x is the used fraction of the threshold. With the defaults, Power 5 gives (20 - 5) /
            // 20 = 0.75, so intensity is a quarter of its start and the twitch probability is
            // 0.75.
            float x = (FadeThreshold - Power) / FadeThreshold;
            _light.intensity = Mathf.Lerp(startingIntensity, 0, x);
            twitch.TwitchProbability = x;
        }
    }
}
