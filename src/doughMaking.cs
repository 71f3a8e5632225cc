/*
 * Runs a three-step cooking screen, and a camera pan along x steps between the panels under the
 * control of nextBtn, backBtn and doughCount. In the first panel, a dragged mould tool stamps
 * three shapes into dough, with count tracking progress. At the stove, a hand carries shapes into
 * the pan, with steamCount tracking each trip, and doughSteam coroutines then fade the pan shapes
 * using the shared accumulator value. Scene objects are looked up by name on every call, so those
 * names must match the scene. resetHand and showStove run only as iTween onComplete callbacks,
 * which are sent by method name.
 */
using UnityEngine;
using System.Collections;

public class doughMaking : MonoBehaviour {
private AudioSource thisAudio;
public bool isCollide=false;
public bool isDone=false;
public bool isDoughDone=false;
public bool isOvenSwitchEnable=false;
public bool isShapeCollide=false;
public int count=0;
public GameObject pointer;

public GameObject tool;
public GameObject hand;

public GameObject steaminHnad;

// array of cubes
public GameObject[] objToIntersect;
//array of parent shapes
public GameObject[] shapes;

private int itemSelected;

public GameObject flame;
public GameObject bubbles;

/// <summary>
/// Only the first press passes the isOvenSwitchEnable latch: it lights the flame, plays the stove
/// sound, starts ping-pong pulsing on the three pan shapes and begins waitForbowl. Later presses
/// only stop the tween on the on button.
/// </summary>
public void OvenSwitch(){
	iTween.Stop(GameObject.Find ("onbtn"));
	if (isOvenSwitchEnable==false) {
				isOvenSwitchEnable = true;
				flame.SetActive (true);
		GameObject.Find("stovesound").GetComponent<AudioSource>().Play();
				bubbles.SetActive (true);
				iTween.ScaleTo (GameObject.Find ("shapes (1)1"), iTween.Hash ("x", 0.65f, "y", 0.65f, "time", 1f, "easeType", "linear", "onComplete", "", "loopType",iTween.LoopType.pingPong, "oncompletetarget", this.gameObject));
				
				iTween.ScaleTo (GameObject.Find ("shapes (2)1"), iTween.Hash ("x", 0.65f, "y", 0.65f, "time", 1f, "easeType", "linear", "onComplete", "", "loopType",iTween.LoopType.pingPong, "oncompletetarget", this.gameObject));
				iTween.ScaleTo (GameObject.Find ("shapes (3)1"), iTween.Hash ("x", 0.65f, "y", 0.65f, "time", 1f, "easeType", "linear", "onComplete", "", "loopType",iTween.LoopType.pingPong, "oncompletetarget", this.gameObject));
				StartCoroutine(waitForbowl());
		}
}
	/// <summary>
	/// Each next button has both its tk2dButton and its renderer disabled, so it can neither be
	/// clicked nor seen. The pan shapes start at alpha 0 so that doughSteam can raise it later.
	/// </summary>
	void Start () {

		steaminHnad.SetActive (false);

		hand.SetActive (false);

		thisAudio = GetComponent<AudioSource> ();
						GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = false;
						GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled=false;

						GameObject.Find ("next1").GetComponent<tk2dButton> ().enabled = false;
						GameObject.Find ("next1").GetComponent<MeshRenderer> ().enabled = false;

		GameObject.Find ("next2").GetComponent<tk2dButton> ().enabled = false;
						GameObject.Find ("next2").GetComponent<MeshRenderer> ().enabled = false;

		blinking (GameObject.Find ("Tool"));
		GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = false;
		tool.SetActive (false);

		GameObject.Find ("shapes (1)1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("shapes (2)1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("shapes (3)1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		adsManager.Instance.showAdmobInterstitial();
		GameManager.Instance.Arrcount = 5;
	}

	
/// <summary>
/// Runs after the hand reaches the pan. steamCount is incremented first, so after the first and
/// second drops (1 and 2) the hand slides back for another shape. After the third drop (3) the
/// three shapes start fading with different increments: 0.06, 0.03 and 0.02.
/// </summary>
private void resetHand(){

		isShapeCollide = false;

		steaminHnad.SetActive (true);
		steaminHnad.transform.localPosition = new Vector3 (0.8181756f, 0.08179545f, 0f);

		steamCount++;

		if (steamCount!=3) {

						iTween.MoveTo (GameObject.Find ("Hand"), iTween.Hash ("x", -1.74f, "time", 1f, "islocal", true, "easeType", "linear", "onComplete", "", "oncompletetarget", this.gameObject));

		} else {
						GameObject.Find ("PointerBake").GetComponent<MeshRenderer> ().enabled = false;
						StartCoroutine (doughSteam (GameObject.Find ("shapes (1)1"), 0.06f));
						StartCoroutine (doughSteam (GameObject.Find ("shapes (2)1"), 0.03f));
						StartCoroutine (doughSteam (GameObject.Find ("shapes (3)1"), 0.02f));
				}
	}

	void Update () {

		// The isShapeCollide latch makes the hand-to-pan overlap fire once per trip, and resetHand
		// clears it.
		if (isShapeCollide == false) {
			
			if (GameObject.Find ("shapeInHand") != null) {
		
			if (GameObject.Find ("shapeInHand").GetComponent<BoxCollider> ().bounds.Intersects (GameObject.Find ("shapes (1)1").GetComponent<BoxCollider> ().bounds)) {

				isShapeCollide = true;
				GameObject.Find ("PointerBake").GetComponent<MeshRenderer> ().enabled = false;

					// steamCount is still 0, 1 or 2 at this point, because resetHand increments it
					// only later, so each trip makes the next child of fryshapea opaque.
					GameObject.Find ("fryshapea").transform.GetChild(steamCount).GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);

					steaminHnad.SetActive (false);
						iTween.MoveTo(GameObject.Find("Hand"),iTween.Hash("x",-5.52f,"time",1f,"islocal",true,"easeType","linear","onComplete","resetHand","oncompletetarget",this.gameObject));

			}
		}
	}
		// When the tool overlaps the pointer, the tool is paused, loses its Drag and BoxCollider,
		// and snaps onto objToIntersect[count]. isCollide blocks further triggers until adddrag
		// clears it.
		if(isCollide==false){
			if(tool){
 		if(tool.GetComponent<BoxCollider>().bounds.Intersects(pointer.GetComponent<BoxCollider>().bounds)){
				Debug.Log("count"+count);
				Debug.Log ("item selected"+itemSelected);
				isCollide=true;
			   	iTween.Pause(tool);
			  	removeDrag(tool);
			  	tool.transform.localPosition=objToIntersect[count].transform.localPosition;
			 	objToIntersect[count].GetComponent<BoxCollider>().enabled=false;
 				pointer.GetComponent<MeshRenderer>().enabled=false;
				tool.SetActive(false);
				// For each stamp while count is below 3, a mould child is shown and the dough
				// sprite becomes "patch"+item+(count+1); for example, item 2 at count 0 gives
				// "patch21". count then advances and the pointer moves to the next target.
				if(count<3){
					shapes[itemSelected].transform.GetChild(count).GetComponent<MeshRenderer>().enabled=true;
					GameObject.Find("Dough111").GetComponent<tk2dSprite>().SetSprite("patch"+itemSelected+(count+1));
 					count++;
				  updatePositions();
					StartCoroutine(showMoulds());
				
				}else{
					
					// Once count has reached 3, the tool and pointer are hidden and next1 is
					// revealed so the player can move on.
					tool.SetActive(false);
					pointer.SetActive(false);
					StartCoroutine(adddrag());
					if(GameObject.Find("Dough11 (1)")!=null){
						GameObject.Find("Dough11 (1)").SetActive(false);
					}
				 	GameObject.Find("next1").GetComponent<tk2dButton>().enabled =true;
						GameObject.Find ("next1").GetComponent<MeshRenderer> ().enabled=true;
					
				}
					}
		}
	}
}

int doughCount=0;

/// <summary>
/// Stopping the running tween first keeps a new ping-pong scale from stacking on an old one.
/// </summary>
void blinking(GameObject obj){

iTween.Stop(obj);
iTween.ScaleTo(obj,iTween.Hash("x",1.1f,"y",1.1f,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong,"time",0.4f));

}
int steamCount=0;
/// <summary>
/// doughCount holds the current panel. At 0 and 1, back leaves the screen by loading levels 1 and
/// 2; at 2, it pans back to x 6.42 and steps down to 1.
/// </summary>
public void backBtn(){

				thisAudio.Play ();
				if(doughCount==0){
						
						Application.LoadLevel(1);
				}
				else if(doughCount==1){
					Application.LoadLevel(2);
				}
				else if(doughCount==2){
					doughCount=1;
					iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 6.42, "time", 1f, "easeType", "spring", "onComplete", "", "oncompletetarget", this.gameObject));
				}	
}

	/// <summary>
	/// Step 0 pans to x 6.42 and step 1 pans to x 12.84, twice that offset, calling showStove on
	/// arrival; step 2 loads level 3.
	/// </summary>
	public void nextBtn(){

		thisAudio.Play ();
		if (doughCount==0) {
						doughCount=1;
						iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 6.42, "time", 1f, "easeType", "spring", "onComplete", "", "oncompletetarget", this.gameObject));	
				} else if (doughCount==1) {
						doughCount=2;
					iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",12.84f,"time",1f,"easeType","spring","onComplete","showStove","oncompletetarget",this.gameObject));
			
				}else if(doughCount==2){

			Application.LoadLevel(3);

						}
		
	}

	/// <summary>
	/// The pan shapes take the "frymoud"+item+"2" sprite for the chosen item before the stove
	/// slides in.
	/// </summary>
	private void showStove(){

				GameObject.Find ("shapes (1)1").GetComponent<tk2dSprite> ().SetSprite ("frymoud" + itemSelected + "2");
				GameObject.Find ("shapes (2)1").GetComponent<tk2dSprite> ().SetSprite ("frymoud" + itemSelected + "2");
				GameObject.Find ("shapes (3)1").GetComponent<tk2dSprite> ().SetSprite ("frymoud" + itemSelected + "2");
					

				iTween.MoveTo (GameObject.Find ("MakingItemsStove"), iTween.Hash ("x", -0.849143f, "time", 1f, "islocal", true, "easeType", "spring", "onComplete", "", "oncompletetarget", this.gameObject));
		
		
	}
	float value=1.4f;
	/// <summary>
	/// Selecting mould no shows the tool and pointer and stores the choice both locally and in
	/// GameManager. resetValues then restarts stamping from the first target.
	/// </summary>
	public void btnselection(int no){

				tool.SetActive (true);
						isDone = false;
		
						pointer.SetActive(true);
						GameObject.Find ("Tool2").GetComponent<tk2dSprite> ().SetSprite ("mould" + no);
						itemSelected=no;
		GameManager.Instance.selectedFlavour=no;
						resetValues ();

	}

	void updatePositions(){

				Debug.Log("count value"+count);
				// count must be a valid index into objToIntersect here.
				pointer.transform.localPosition=objToIntersect[count].transform.localPosition;
				GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled=true;
		
	}

	void addDrag(GameObject obj){

		obj.AddComponent<Drag>();
		obj.GetComponent<BoxCollider>().center=new Vector3(0,0,0f);
		
}

	void removeDrag(GameObject obj){

		// Both components are destroyed, so addDrag must add them back before the tool can be
		// dragged again.
		Destroy(obj.GetComponent<Drag>());
		Destroy(obj.GetComponent<BoxCollider>());
	}

	/// <summary>
	/// After half a second, drag is restored, the isCollide latch is cleared and the tween paused
	/// at collision resumes.
	/// </summary>
	IEnumerator adddrag(){
		
		yield return new WaitForSeconds(0.5f);
		addDrag(tool);
		isCollide=false;
		iTween.Resume(tool);
	}

	/// <summary>
	/// The tool, pointer, dough sprite and count return to their starting state, and the three
	/// target colliders disabled by stamping are turned back on.
	/// </summary>
	void resetValues(){
		
			count=0;
			tool.transform.localPosition=new Vector3(2.54565f,-0.1309922f,0f);
			GameObject.Find("Dough111").GetComponent<tk2dSprite>().SetSprite("dough4_03");
			pointer.transform.localPosition=objToIntersect[count].transform.localPosition;
			iTween.Resume(tool);
				for(int i=0;i<=2;i++){
					objToIntersect[i].GetComponent<BoxCollider>().enabled=true;
				}
		
		
			
				// Hides the first three mould children of each of shapes[0] to shapes[4], so
				// shapes needs five entries with at least three children each.
				for(int i=0;i<=2;i++){
				shapes[0].transform.GetChild(i).GetComponent<MeshRenderer>().enabled=false;
				shapes[1].transform.GetChild(i).GetComponent<MeshRenderer>().enabled=false;
				shapes[2].transform.GetChild(i).GetComponent<MeshRenderer>().enabled=false;
				shapes[3].transform.GetChild(i).GetComponent<MeshRenderer>().enabled=false;
				shapes[4].transform.GetChild(i).GetComponent<MeshRenderer>().enabled=false;

		}
		
	}

	/// <summary>
	/// count was already incremented, so count-1 is the mould child just shown. It is hidden after
	/// one second and the tool reappears.
	/// </summary>
	IEnumerator showMoulds(){
		
		yield return new WaitForSeconds(1f);
		if(count<4){
		shapes[itemSelected].transform.GetChild(count-1).GetComponent<MeshRenderer>().enabled=false;
			tool.SetActive(true);
		}
		StartCoroutine(adddrag());
		emitSpark();
	}
	
	void emitSpark(){
		
		GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play ();
		// The integer Random.Range excludes its maximum, so this picks child 0, 1 or 2.
		int currentRandomSys=Random.Range(0,3);
		GameObject.Find("Sparks (2)").transform.GetChild(currentRandomSys).GetComponent<ParticleSystem>().Play();
	}

	 /// <summary>
	 /// value is shared by every running call, and each call adds its inc before setting the alpha.
	 /// Each call that is still below 9.1 waits 4.1 s and starts three more calls at 0.1 each, so
	 /// the number of calls triples each round.
	 /// </summary>
	 IEnumerator doughSteam(GameObject obj,float inc){
		
		if (value <= 9.1f) {

						value += inc;
			Debug.Log ("value" + value);
						obj.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, value);

			
			
			if(value<9.5f ){
				// Past 4.1, the three shapes switch to the "frymoud"+item+"1" sprite one second
				// apart and are drawn on top with sort order 100.
				if(value>4.1f){
					GameObject.Find ("shapes (1)1").GetComponent<tk2dSprite> ().SetSprite ("frymoud" + itemSelected + "1");
					GameObject.Find ("shapes (1)1").GetComponent<tk2dSprite>().SortingOrder=100;
					yield return new WaitForSeconds (1f);
					GameObject.Find ("shapes (2)1").GetComponent<tk2dSprite> ().SetSprite ("frymoud" + itemSelected + "1");
					GameObject.Find ("shapes (2)1").GetComponent<tk2dSprite>().SortingOrder=100;
					yield return new WaitForSeconds (1f);
					GameObject.Find ("shapes (3)1").GetComponent<tk2dSprite> ().SetSprite ("frymoud" + itemSelected + "1");
					GameObject.Find ("shapes (3)1").GetComponent<tk2dSprite>().SortingOrder=100;
				
				}
			
			}

						
						yield return new WaitForSeconds (4.1f);
						StartCoroutine (doughSteam (GameObject.Find ("shapes (1)1"), 0.1f));
						StartCoroutine (doughSteam (GameObject.Find ("shapes (2)1"), 0.1f));
						StartCoroutine (doughSteam (GameObject.Find ("shapes (3)1"), 0.1f));

				} else {

					// Once value passes 9.1, the call stops spawning and reveals next2.
					GameObject.Find("next2").GetComponent<tk2dButton>().enabled =true;
					GameObject.Find ("next2").GetComponent<MeshRenderer> ().enabled=true;
						}
	
		

		}

	/// <summary>
	/// Started once by OvenSwitch. After 4 s the shape in the hand takes the chosen item's sprite,
	/// and the hand moves to x -1.74, where Update checks its overlap with the first pan shape.
	/// </summary>
	IEnumerator waitForbowl(){ 

				hand.SetActive(true);
				yield return new WaitForSeconds (4f);
				steaminHnad.SetActive (true);
				GameObject.Find ("shapeInHand").GetComponent<tk2dSprite> ().SetSprite ("frymoud" + itemSelected + "2");
						iTween.MoveTo (GameObject.Find ("Hand"), iTween.Hash ("x", -1.74f, "time", 1f, "islocal", true, "easeType", "linear", "onComplete", "", "oncompletetarget", this.gameObject));
		 }
	
}
