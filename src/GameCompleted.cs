/*
 * After a three-second pause on the end screen, goes to the rater scene if RaterController says a
 * prompt is due, and otherwise to the default scene of the scene's FadeAndLoad.
 */
using UnityEngine;
using System.Collections;

public class GameCompleted : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(loadMenu());
	}

    IEnumerator loadMenu()
    {
        yield return new WaitForSeconds(3.0f);
        if (RaterController.shouldAskForRater())
        {
            // Makes the rater scene return to the menu if the player declines.
            ScreamRater.IfNoSceneName = "menu";
            (FindObjectOfType(typeof(FadeAndLoad)) as FadeAndLoad).Load("rater");
        }
        else
        {
            (FindObjectOfType(typeof(FadeAndLoad)) as FadeAndLoad).Load();
        }
        yield return null;
    }
}
