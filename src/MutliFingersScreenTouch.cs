/*
 * Spawns a copy of a prefab at each new touch that lands on no pickable object. The copy is placed
 * a fixed distance into the world and given the finger's index so it can follow that finger.
 */
using UnityEngine;

public class MutliFingersScreenTouch : MonoBehaviour {

	public GameObject touchGameObject;
	
	void OnEnable(){
		EasyTouch.On_TouchStart += On_TouchStart;
	}
	
	void OnDisable() {
		EasyTouch.On_TouchStart -= On_TouchStart;
	}
	
	void OnDestroy() {
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	void On_TouchStart(Gesture gesture){
		if (gesture.pickedObject ==null){
			Vector3 gesturePos = gesture.GetTouchToWorldPoint(5f);
			GameObject go = Instantiate(touchGameObject, gesturePos,Quaternion.identity) as GameObject;
            // The prefab must carry a FingerTouch component. Otherwise this line throws.
            go.GetComponent<FingerTouch>().InitTouch(gesture.fingerIndex);
		}

	}
}
