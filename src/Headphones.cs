/*
 * Leaves the headphones notice after any key press or three seconds, whichever comes first,
 * through the scene's FadeAndLoad.
 */
using UnityEngine;

public class Headphones : MonoBehaviour
{
    private float startTime;

    void Start()
    {
        startTime = Time.time;
    }

	// Update is called once per frame
	void Update ()
    {
        if (Input.anyKeyDown)
        {
            (FindObjectOfType(typeof(FadeAndLoad)) as FadeAndLoad).Load();
            // Removing the component stops Update, so the load is not triggered again.
            Destroy(this);
        }
        if (Time.time - startTime > 3)
        {
            (FindObjectOfType(typeof(FadeAndLoad)) as FadeAndLoad).Load();
            Destroy(this);
        }
	}
}
