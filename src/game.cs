/*
 * Drives the title screen: four seconds after start the camera pans to the first panel, and on
 * arrival the Rateus object is asked to show its dialogue. The play button hides the controls,
 * slides the bowl away and loads level 1 when that slide completes. The other buttons play a click
 * and open store or social pages, and ads are initialized and shown on start and on play.
 */
using UnityEngine;
using System.Collections;
public class game : MonoBehaviour {
	
	private AudioSource thisAudio;
	public GameObject[] scenes;
	public GameObject controlBtn;
	float xPos;
	int tempFileCount = 0;
	int frameCount=0;
	string folder = "frame dumps";
	void Start () {

				thisAudio = GetComponent<AudioSource> ();
				// nextScene is invoked by name, so renaming it breaks the delayed pan.
				Invoke ("nextScene", 4f);
		adsManager.Instance.initializeAllAds();
		adsManager.Instance.visibleAdmob();
		adsManager.Instance.showAdmobInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	//stop rotating wheel
	void stopWheels(){
		// Disabling rotateSomething stops the two wheels turning.
		GameObject.Find("tye1").GetComponent<rotateSomething>().enabled=false;
		GameObject.Find("tye2").GetComponent<rotateSomething>().enabled=false;
	}
	
	
	
	//try nextScene
	void nextScene(){ 
		xPos = 6.42f;
				iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", xPos , "time", 1f, "easeType", "spring", "onComplete", "PlayEffect", "oncompletetarget", this.gameObject));

	}




	
	void PlayEffect(){
		// SendMessage needs a component on Rateus with a showDialgue method.
		GameObject.Find ("Rateus").SendMessage ("showDialgue");
	
	}
	
	/// <summary>
	/// n is only logged. Hiding controlBtn prevents a second press during the 4 s slide, and
	/// nextLevel then runs from the bowl tween's onComplete.
	/// </summary>
	public void PlayPressed(int n){
				Debug.Log ("btn number" + n);

				thisAudio.Play ();
				controlBtn.SetActive (false);
				iTween.MoveTo (GameObject.Find ("soapBowl"), iTween.Hash ("x", 19.51f, "time", 4f, "easeType", "spring", "onComplete", "nextLevel", "oncompletetarget", this.gameObject));
				iTween.MoveTo (GameObject.Find ("logo"), iTween.Hash ("y", 1.71f, "islocal", true, "easeType",iTween.EaseType.easeInOutBounce, "time", 0.6f));
		adsManager.Instance.showAdmobInterstitial();

		}

	
	void nextLevel(){
		
				Application.LoadLevel (1);
		}
	
	public void gameBTN(){
				
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.cup.cake.chef");
		
	}
	public void moreFunPressed(){
				thisAudio.Play ();
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");
		
	}

	public void likeusBtn(){
				thisAudio.Play ();
				Application.OpenURL ("https://www.facebook.com/exampleStudio/?fref=ts");
		}
	
	
	//particle effect
	public IEnumerator particleFunc(GameObject particles){
		
		iTween.MoveTo(particles,iTween.Hash("x",-1.91f,"y",-6.83f,"time",1f,"easeType","linear"));
		
		yield return new WaitForSeconds(1.1f);
		
		iTween.MoveTo(particles,iTween.Hash("x",5.53f,"y",0.61f,"time",1f,"easeType","linear"));
		
		yield return new WaitForSeconds(1.1f);
		iTween.MoveTo(particles,iTween.Hash("x",-1.91f,"y",-6.83f,"time",1f,"easeType","linear"));
	}
	
	
}
