/*
 * Loads a scene by the name a caller passes, for example a UI button.
 */
using UnityEngine;

public class LoadExamples : MonoBehaviour {
	
	public void LoadExample(string level){
		Application.LoadLevel(level);
	}
}
