using UnityEngine;

public class RaterController : MonoBehaviour
{
	// AppStore
	public static string iosReviewURL = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=";
	public static string iosReviewURLiOS7 = "itms-apps://itunes.apple.com/app/id";
	public static string iosReviewURLiOS8 = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=";
	public static string iosReviewURLiOS8Sufix = "&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";
	public static bool ios7ByDefault = true;

	// Google Play
	public static string androidRatingUrl = "market://details?id=";
	public static string androidRatingUrlSufix = "/";
	public const string ANDROID_APP_ID = "YOUR_ANDROID_APP_ID";
	public const string IOS_APP_ID = "";
	
	// how many level loads are needed until we ask the user to rate
	public static int requiredLevelLoadsFirstTime = 4;
	public static int requiredLevelLoadsNextTime = 10;
	public static int maxAskCount = 2;

	public RaterController ()
	{
	}

	public static bool shouldAskForRater() {
		var raterShown = Gamestate.NumRaterShown;
		var loaded = Gamestate.NumLevelLoads;

		// After rating, or once asked maxAskCount times, the player is never asked again.
		if (Gamestate.Rated
		    || raterShown >= maxAskCount) {
			return false;
		}
		// With defaults, the first ask comes after 4 level loads, the second after 10 more.
		if (raterShown == 0 && loaded >= requiredLevelLoadsFirstTime) {
			return true;
		} else if (raterShown == 1 && loaded >= requiredLevelLoadsNextTime) {
			return true;
		}
		
		return false;
	}

	// save that we have asked for rater dialog, and set counter back to zero
	public static void saveRaterDisplayed() {
		Gamestate.NumRaterShown++;
		// Loads are counted from zero after each ask, so the second threshold counts only loads
		// since the first.
		Gamestate.NumLevelLoads = 0;
	}

	// the user clicked Yes on the rater dialog, open the store
	// (so user can rate)
	public static void raterYesClicked ()
	{
		// Marked rated when the store is opened, whether or not a rating is left.
		Gamestate.Rated = true;

		// Always opens the Android store address.
		Application.OpenURL(androidRatingUrl + ANDROID_APP_ID);
	}
	
	public static float iOSVersion {
		get {
			return -1;
		}
	}
}
