/*
 * Shows TextField for three seconds once, then destroys it and this component.
 */
using UnityEngine;
using System.Collections;

public class WelcomeText : MonoBehaviour {

	public GameObject TextField;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (Show ());
	}
	
	IEnumerator Show()
	{
		TextField.SetActive (true);

		yield return new WaitForSeconds (3);

		Destroy(TextField);
		// Removes only this component, not its GameObject.
		Destroy (this);

		yield return null;
	}
}
