/*
 * Rater scene: counts the prompt as shown on start. Yes opens the store and returns to the menu,
 * while No loads IfNoSceneName.
 */
using UnityEngine;

public class ScreamRater : MonoBehaviour {

    public static string IfNoSceneName;

    public FadeAndLoad FadeAndLoadScript;

    void Start()
    {
        RaterController.saveRaterDisplayed();
    }

    public void Yes()
    {
        RaterController.raterYesClicked();
        FadeAndLoadScript.Load("menu");
    }

    public void No()
    {
        FadeAndLoadScript.Load(IfNoSceneName);
    }

}
