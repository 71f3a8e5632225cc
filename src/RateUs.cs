/*
 * Slides its object to local y 0 to show the rate-us dialogue, and back to y 9.49 to hide it.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {

	//brings the dialogue in unless the player has rated already
	void showDialgue(){
		if (Preferences.Instance.RateUs == 0) {
			iTween.MoveTo (gameObject, iTween.Hash ("y", 0f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.4f));
		}
	}

	public void rateBtn(){
		// Stored before the store page opens, so showDialgue skips the dialogue from then on.
		Preferences.Instance.RateUs = 1;
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.cup.cake.chef");
		closeBtn ();
	}

	public void closeBtn(){
		iTween.MoveTo (gameObject, iTween.Hash ("y", 9.49f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.4f));
	}
}
