using UnityEngine;

/// <summary>
/// The marker spawned for a touch; it keeps its finger and is named after it.
/// </summary>
public class FingerTouch : MonoBehaviour {

	public int fingerIndex;

	public void InitTouch(int index){
		fingerIndex = index;
		gameObject.name = "Finger" + index;
	}
}
