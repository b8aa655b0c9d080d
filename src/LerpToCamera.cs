/*
 * Copies a transform's position exactly while easing its rotation toward it, so the object lags
 * only in turning.
 */
using UnityEngine;

public class LerpToCamera : MonoBehaviour {

    public float LerpSpeed = 5.0f;
    public Transform followee;

	void Update () {
        transform.rotation = Quaternion.Lerp(transform.rotation, followee.transform.rotation, Time.deltaTime * LerpSpeed);
        transform.position = followee.transform.position;
	}
}
