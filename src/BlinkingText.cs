/*
 * Pulses a TextMesh's white text between half and full opacity, using a sine wave at a rate set by
 * Frequency.
 */
using UnityEngine;

public class BlinkingText : MonoBehaviour {

    private TextMesh textMesh;
    public float Frequency = 10.0f;

	void Awake () {
        textMesh = GetComponent(typeof(TextMesh)) as TextMesh;
	}

    void Update()
    {
        textMesh.color = new Color(1, 1, 1, Mathf.Sin(Frequency * Time.time) * 0.25f + 0.75f);
    }
}
