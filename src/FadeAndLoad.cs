/*
 * Starts a scene change by storing the target name in LoadScene.NextSceneName, fading through the
 * ScreenFader on this object, then loading the loader scene that reads that name. A ScreenFader
 * must be on the same object.
 */
using UnityEngine;
using System.Collections;

public class FadeAndLoad : MonoBehaviour {

    public string SceneName;
    public bool ForceSceneName;

	public void Load()
    {
        LoadScene.NextSceneName = SceneName;
        StartCoroutine(FadeScreenAndLoad());
    }
    
    public void Load(string sceneName)
    {
        // With ForceSceneName set, the argument is ignored and the inspector SceneName is used.
        if (ForceSceneName)
        {
            LoadScene.NextSceneName = SceneName;
        }
        else
        {
            LoadScene.NextSceneName = sceneName;
        }
        
        StartCoroutine(FadeScreenAndLoad());
    }

    IEnumerator FadeScreenAndLoad()
    {
        var fader = this.GetComponent<ScreenFader>();
        fader.FadeScreen();
        // Waits the fader's fade-out time so the screen is black before the switch.
        yield return new WaitForSeconds(fader.fadeOutTime);
        Application.LoadLevel("loader");
        yield return null;
    }
}
