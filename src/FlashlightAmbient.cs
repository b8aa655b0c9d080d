/*
 * Fades in a separate ambient light whenever the flashlight is off or its battery is empty, and
 * cuts it instantly when a powered flashlight is switched on.
 */
using UnityEngine;

public class FlashlightAmbient : MonoBehaviour
{
    public Light AmbientLight;
    public FlashlightSwitch flashlightSwitch;
    public FlashlightAcumulator flashlightAcumulator;

    private bool active;
    private float targetIntensity;

    void Awake()
    {
        // The light's configured intensity becomes the fade target, and the light starts dark.
        targetIntensity = AmbientLight.intensity;
        AmbientLight.intensity = 0;
    }

    void Update()
    {
        if (active && flashlightSwitch.On && flashlightAcumulator.Power > 0)
        {
            active = false;
            AmbientLight.intensity = 0;
        }
        else if (!active && (!flashlightSwitch.On || flashlightAcumulator.Power == 0))
        {
            active = true;
        }

        // Lerping by deltaTime * 0.5 eases toward the target, getting closer each frame without a
        // fixed end time.
        if (active) AmbientLight.intensity = Mathf.Lerp(AmbientLight.intensity, targetIntensity, Time.deltaTime * 0.5f);
    }
}
