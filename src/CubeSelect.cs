/*
 * Highlights a tapped object named "Cube" in red and restores the previously highlighted cube to
 * the default blue. Only one cube stays red at a time because the last tapped cube is kept in a
 * field.
 */
using UnityEngine;

public class CubeSelect : MonoBehaviour {
	
	private GameObject cube;
	
	/// <summary>
	/// The tap handler is subscribed while the component is enabled and removed on disable or
	/// destroy, so a destroyed object never receives taps.
	/// </summary>
	void OnEnable(){
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}
	
	void OnDisable() {
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	
	void OnDestroy() {
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	
	// Use this for initialization
	void Start () {
		cube = null;
	}
	
	void On_SimpleTap(Gesture gesture)
	{
		if (gesture.pickedObject != null)
		{
			if (gesture.pickedObject.name == "Cube"){
				ResetColor();
				cube = gesture.pickedObject;
				cube.GetComponent<Renderer>().material.color = Color.red;
			}
		}
	}

	void ResetColor(){
		if (cube!=null){
			// The default colour is RGB 60, 143, 201 out of 255.
			cube.GetComponent<Renderer>().material.color = new Color(60.0f/255.0f,143.0f/255.0f,201.0f/255.0f);
		}
	}
}
