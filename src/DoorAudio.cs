/*
 * Plays the open sound once the door's local yaw moves more than RotationThreshold degrees from
 * its starting angle, and the close sound once it comes back inside that threshold.
 */
using UnityEngine;

public class DoorAudio : MonoBehaviour
{

		public AudioSource Open;
		public AudioSource Close;

		private Transform doorTransform;
		private float startingRotation;
		[Range(0.0f,30.0f)]
		public float RotationThreshold = 5.0f;
		private bool isClosed = true;

		void Awake ()
		{
				doorTransform = transform;
				startingRotation = doorTransform.localEulerAngles.y;
		}

		void Update ()
		{
				float deltaRotation = Mathf.Abs (startingRotation - doorTransform.localEulerAngles.y);
				// Folds the wrap at 360, so start 10 and current 350 give 340, which folds to 20.
				float currentRotation = deltaRotation > 180.0f ? Mathf.Abs (deltaRotation - 360.0f) : deltaRotation;
		
				if (isClosed && currentRotation > RotationThreshold) {
						Open.Play ();
						isClosed = false;
				} else if (!isClosed && currentRotation < RotationThreshold) {
						Close.Play ();
						isClosed = true;
				}

		}
}
