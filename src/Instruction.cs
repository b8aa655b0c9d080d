using UnityEngine;

/// <summary>
/// Any key press leaves the instructions through the scene's FadeAndLoad.
/// </summary>
public class Instruction : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        if (Input.anyKeyDown)
        {
            (FindObjectOfType(typeof(FadeAndLoad)) as FadeAndLoad).Load();
            Destroy(this);
        }
	}
}
