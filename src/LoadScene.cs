using UnityEngine;

public class LoadScene : MonoBehaviour {
    public static string NextSceneName = "menu";

	void Start () {
        //When a new level is loaded, show an ad, AdvancedAds class is a singleton
        if (NextSceneName != "rater")
        {
            // The rating scene is shown without an ad in front of it.
            AdvancedAds.Instance.showAd();
        }
		// NextSceneName starts as "menu", so the first pass through the loader opens the menu.
		Application.LoadLevel(NextSceneName);        
	}
}
