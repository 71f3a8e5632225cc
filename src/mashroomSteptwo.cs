/*
 * Runs a cooking step in which items are dragged into a bowl one at a time. count indexes the
 * current entry of items. Update tests its BoxCollider against the bowl's; on overlap it snaps the
 * item to a per-index position, removes its drag, plays a sound and starts its sprite animation.
 * The animation's completion handler emits sparks, layers the bowl contents and calls
 * updateNextTool, which hides the item and makes the next one draggable and blinking. Other chains
 * drop peas from pods and run a lid, clock and needle cooking timer, linked through iTween
 * onComplete callbacks named by string.
 */
using UnityEngine;
using System.Collections;

public class mashroomSteptwo : MonoBehaviour
{
	AudioSource thisAudio;
	public GameObject[] items;
	int count;
	bool isCollide;
	bool isOvenSwitchEnable;
	bool isButterDone;
	bool isCook2;
	int peaCount=1;
	GameObject peaObj;
	int peaDropCount;
	int TotalPeas;
	int PeaPatch;


	// Use this for initialization
	void Start ()
	{
		GameManager.Instance.Arrcount = 3;
		GameManager.Instance.isComeFromGameplay = true;
		peaObj = GameObject.Find ("Item3");
						thisAudio = GetComponent<AudioSource> ();
		GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled = false;
		GameManager.Instance.Arrcount = 2;
		// enableToolS waits 4 s, starts the first item blinking, and 1 s later gives it Drag and
		// disables the Scene1 Animator.
		StartCoroutine (enableToolS ());
		// This reads the adsManager's stored interstitial, which only exists after
		// RequestInterstitial has run.
		adsManager.Instance.showAdmobInterstitial ();

	}

	private void enableToolls()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
				
		// The loop body runs once per frame. isCollide stays true from a hit until updateNextTool
		// clears it, so one item cannot trigger twice.
		for (int i=1; i<=1; i++) {
			if (!isCollide) {
				if (items [count].GetComponent<BoxCollider> ().bounds.Intersects (GameObject.Find ("bowl").GetComponent<BoxCollider> ().bounds)) {
					iTween.Stop (items [count]);
					isCollide = true;
					removeDrag (items [count]);
					items [count].GetComponent<MeshRenderer> ().sortingOrder = 50;
					if (count == 0) {
						items [count].transform.localPosition = new Vector3 (-1.155526f, 0.04389036f, 0);
						bowlMaterials (GameObject.Find ("bowlItem" + count));		
						GameObject.Find ("FlourPour").GetComponent<AudioSource> ().Play ();
					} else if (count == 1) {
						items [count].transform.localPosition = new Vector3 (0.6f, 0.04389036f, 0);
						GameObject.Find ("itemspouring").GetComponent<AudioSource> ().Play ();
					} else if (count == 2) {
						items [count].transform.localPosition = new Vector3 (0.5377617f, 0.6467088f, 0);
						
						GameObject.Find ("itemspouring").GetComponent<AudioSource> ().Play ();
					} else if (count == 3) {
						items [count].transform.localPosition = new Vector3 (0.1835241f,-0.3785465f, 0);
						
						GameObject.Find ("itemspouring").GetComponent<AudioSource> ().Play ();
					} else if (count == 4) {
						items [count].transform.localPosition = new Vector3(-0.07540417f,-0.07540417f, 0);
						GameObject.Find ("egg crack").GetComponent<AudioSource> ().Play ();	
					} else if (count == 5) {
						items [count].transform.localPosition = new Vector3 (1.206706f, 0.9602123f, 0);
						
						GameObject.Find ("itemspouring").GetComponent<AudioSource> ().Play ();
					} else if (count == 6) {
						items [count].transform.localPosition = new Vector3(0.83f,0.68f , 0);
						GameObject.Find ("water_pouring").GetComponent<AudioSource> ().Play ();
					} else {
						items [count].transform.localPosition = new Vector3(-1.155526f,-1.155526f, 0);
						GameObject.Find ("water_pouring").GetComponent<AudioSource> ().Play ();
	}
						startAnimation (items [count]);


				}
			}
					


	
		}
			
	}

	void changeTextnComeBack ()
	{
		GameObject.Find ("bowl").GetComponent<tk2dSprite> ().SetSprite ("bowl_03");
		GameObject.Find ("bowl").transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		// When this bowl slide ends, iTween calls peaMove, which brings the current pod in to x
		// 0.744503.
		iTween.MoveTo (GameObject.Find ("bowl"), iTween.Hash ("x", 0.5595913f, "islocal", true, "time", 1f, "onComplete", "peaMove", "oncompletetarget",
		                                                     gameObject));
	}

	IEnumerator bringNextPod(float time)
	{
		yield return new WaitForSeconds (time);
		iTween.MoveTo (peaObj, iTween.Hash ("x",0.744503f, "islocal", true, "time", 0.3f, "easeType", "linear",
		                                                    "onComplete", string.Empty, "oncompletetarget", gameObject));
	}


	void peaMove()
	{
		iTween.MoveTo (peaObj, iTween.Hash ("x",0.744503f, "islocal", true, "time", 0.3f, "easeType", "linear",
		                                                    "onComplete", string.Empty, "oncompletetarget", gameObject));
	}

	public void peaFunc()
	{
		// Disabling every child button of the pod stops a second press from starting a parallel
		// drop chain.
		for (int i=0; i<peaObj.transform.childCount; i++) {
						peaObj.transform.GetChild (i).GetComponent<tk2dButton> ().enabled = false;
				}

		StartCoroutine (peaMovement ());
	}


	IEnumerator peaMovement()
	{
		yield return new WaitForSeconds (0.5f);

		// peaMovement and peaDestroy alternate. Each drop tween calls peaDestroy, which makes that
		// pea transparent, increments peaDropCount and restarts peaMovement. After children 0–5
		// have dropped, the pod slides out, so a pod needs at least six children.
		if (peaDropCount < 6) {
			float yPos =  	peaObj.transform.GetChild (peaDropCount).localPosition.y;
			iTween.MoveTo (peaObj.transform.GetChild (peaDropCount).gameObject, iTween.Hash ("y",yPos-2f,  "islocal", true, "time", 0.1f, "easeType", "easeinbounce",
		                                                    "onComplete", "peaDestroy", "oncompletetarget", gameObject));
				} else {
						iTween.MoveTo (peaObj, iTween.Hash ("x", 6.95f, "islocal", true, "time", 0.5f, "easeType", "linear",
		                                                    "onComplete", string.Empty, "oncompletetarget", gameObject));

			bowlMaterials (GameObject.Find ("bowlItem1"));
			PeaPatch++;
			peaDropCount=0;
			// PeaPatch counts finished pods, so after the second pod the sprite becomes
			// peainbowl2_03.
			GameObject.Find ("bowlItem1").GetComponent<tk2dSprite> ().SetSprite ("peainbowl"+PeaPatch+"_03");
			// Pods advance Item3, Item3 (2), (3), (4). After the fourth pod, PeaPatch is 4,
			// TotalPeas stays 2 and bringNextPod is not started.
			if (TotalPeas == 0) {
				peaObj = GameObject.Find ("Item3 (2)");
				TotalPeas=TotalPeas+1;
			} else if (TotalPeas == 1) {
				peaObj = GameObject.Find ("Item3 (3)");
				TotalPeas=TotalPeas+1;
			} else if (TotalPeas == 2) {
				peaObj = GameObject.Find ("Item3 (4)");
			}

			if(PeaPatch<4){
				StartCoroutine (bringNextPod(0.5f));

			}

		}


	}


	void peaDestroy()
	{

		peaObj.transform.GetChild (peaDropCount).GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		peaDropCount++;
		StartCoroutine (peaMovement ());
	}



	IEnumerator enableFlag()
	{
		yield return new WaitForSeconds (1f);
		isCollide = false;
	}


	void startAnimation(GameObject obj)
	{
		obj.GetComponent<tk2dSpriteAnimator> ().Play ();
		// AnimationCompleted is assigned, not added to, so it replaces any earlier handler on that
		// animator.
		obj.GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = onAnimationCompleted;
	}


	void onAnimationCompleted(tk2dSpriteAnimator animator,tk2dSpriteAnimationClip clip)
	{	

		emitSpark ();



		//for bowl animations	
		if (count != 0) {
						bowlMaterials (GameObject.Find ("bowlItem" + count));
				}

		StartCoroutine (updateNextTool (0));
	}



	IEnumerator updateNextTool(float delay)
	{
		yield return new WaitForSeconds (delay);
		items[count].SetActive (false);
		// After the last item, count stays put and isCollide stays true, so Update ignores further
		// overlaps and the bowl moves off instead.
		if (count < items.Length - 1) {
			count++;
			Debug.Log("count"+count);
			addDrag (items [count]);
			blinking (items [count]);
			// When item 7 comes up, isCollide is left true, so Update ignores it while it slides
			// to x -0.72.
			if(count !=7)
			{
				isCollide = false;
			}else{
				iTween.MoveTo (items[count], iTween.Hash ("x", -0.72f,  "islocal", true));
			}
		} else {

			iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",0.8957767f,"y",-1.1f,"islocal", true));
		}
		GameObject.Find ("saltParticle").GetComponent<ParticleSystemRenderer> ().sortingOrder = -20;
	}
	

	//for adding drag to the item
	void addDrag(GameObject obj)
	{
		// The object must already have a BoxCollider, because its centre is reset here. removeDrag
		// destroys the collider after a hit.
		obj.AddComponent<Drag> ();
		obj.GetComponent<BoxCollider> ().center=new Vector3(0,0,0);
	}

	void removeDrag(GameObject obj)
	{
		Destroy(obj.GetComponent<Drag>());
		Destroy(obj.GetComponent<BoxCollider>());
	}



	void blinking(GameObject obj)
	{
		iTween.ScaleTo (obj, iTween.Hash ("x", .9f, "y", .9f, "easeType", iTween.EaseType.spring, "loopType",
		                                   iTween.LoopType.pingPong, "time", .4f));

	}


	void bowlMaterials(GameObject obj)
	{
		// Later ingredients draw above earlier ones: item 3 gets sorting order 13.
		obj.GetComponent<MeshRenderer> ().sortingOrder=count+10;
		if (count == 0) {
			obj.GetComponent<tk2dSpriteAnimator>().Play("FlourBowlAnimation");
	
		}
	}
	
	public void backBtn()
	{
		// The click sound starts just before the scene change; scene indices 0 and 2 match those
		// used by LevelSelection.
		thisAudio.Play ();
		Application.LoadLevel (0);
	}

	public void nextBtn()
	{
		thisAudio.Play ();
		Application.LoadLevel (2);
	}

	IEnumerator openOven()
	{
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo (GameObject.Find ("Lid"),iTween.Hash("y",-0.59f,"islocal",true,"time",2f));
	}

	public void OvenSwitch()
	{
		iTween.Stop (GameObject.Find ("onBtn"));

		// The flag lets the switch act only once. Its bowl slide takes 2 s and then calls
		// enableFirstTool.
		if (!isOvenSwitchEnable) {
						isOvenSwitchEnable = true;
						iTween.MoveTo (GameObject.Find ("bowl"), iTween.Hash ("x", 1.376944f, "islocal", true, "time", 2f, "easeType", "linear",
		                                                    "onComplete", "enableFirstTool", "oncompletetarget", gameObject));

			GameObject.Find ("burnerOn").GetComponent<MeshRenderer> ().enabled = true;
			GameObject.Find ("ButtonsText").transform.GetChild (1).GetComponent<MeshRenderer>().enabled = true;
			 GameObject.Find ("ButtonsText").transform.GetChild (0).GetComponent<MeshRenderer>().enabled = false;
	}
	}

	void enableFirstTool()
	{

		addDrag (items [count]);
		blinking (items [count]);
	}


	public void updatet()
	{
		StartCoroutine (updateNextTool (0));

	}

	IEnumerator lidWorking()
	{
		// Timeline: the lid moves at 0.8 s and the clock at 1.8 s. At 2.7 s the bowl items are
		// hidden and the 9.5 s needle turn starts, ending in doneCooking.
		yield return new WaitForSeconds (0.8f);

		iTween.MoveTo (GameObject.Find ("potlid"), iTween.Hash ("x", 0.8844986f,"easeType",iTween.EaseType.linear, "islocal", true, "time", 2f));
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("clock"), iTween.Hash ("x", 0.91f,"easeType",iTween.EaseType.linear, "islocal", true, "time", .5f));
		yield return new WaitForSeconds (0.9f);
		for (int i=0; i<=2; i++) {
			// GameObject.Find returns only active objects, so the null check skips bowl items that
			// are already hidden.
			if(GameObject.Find("bowlItem"+i) != null)
		{
			GameObject.Find("bowlItem"+i).SetActive(false);
		}
		}
		GameObject.Find ("bowlItem3").GetComponent<tk2dSprite> ().SetSprite ("cook1_03");

		GameObject.Find ("Bg1").SetActive (false);
		GameObject.Find ("Bg2 (1)").SetActive (false);

		iTween.RotateTo (GameObject.Find ("needle"), iTween.Hash ("z", -90f,"easeType",iTween.EaseType.linear, "islocal", true, "time", 9.5f,
		                                                          "onComplete", "doneCooking","oncompletetarget",gameObject));
	
	}

	void doneCooking()
	{
		iTween.MoveTo (GameObject.Find ("potlid"), iTween.Hash ("x", 8.27f,"easeType",iTween.EaseType.linear, "islocal", true, "time", 1f));
		// When the clock leaves, updateNext calls updateNextTool to advance to the next item.
		iTween.MoveTo (GameObject.Find ("clock"), iTween.Hash ("x", -5.91f,"easeType",iTween.EaseType.linear, "islocal", true, "time", .5f,
		                                                       "onComplete","updateNext","oncompletetarget",gameObject));
	}

	void updateNext()
	{
				StartCoroutine (updateNextTool (0f));
				}

		void CallParticleSystem()
		{
				// selectedFlavour holds the level number stored by LevelSelection; values 1, 2 and
				// 3 each play a differently named particle system.
				if(GameManager.Instance.selectedFlavour == 3)
				{
					GameObject.Find ("mashroom").GetComponent<ParticleSystem> ().Play ();

				}
				if(GameManager.Instance.selectedFlavour == 2)
				{
					GameObject.Find ("corn").GetComponent<ParticleSystem> ().Play ();

				}
				if(GameManager.Instance.selectedFlavour == 1)
				{
					GameObject.Find ("peaSpark").GetComponent<ParticleSystem> ().Play ();

				}

		}

	IEnumerator enableToolS()
	{
		yield return new WaitForSeconds (4f);
		blinking (items [count]);
		yield return new WaitForSeconds (1f);
		addDrag (items [count]);
		GameObject.Find ("Scene1").GetComponent<Animator> ().enabled = false;
	}

	void emitSpark()
	{
		GameObject.Find ("SPARKLE (2)").GetComponent<AudioSource> ().Play ();
		// The integer Random.Range excludes its upper bound, so it yields 0, 1 or 2, and Sparks
		// needs at least three children.
		int tempVal = Random.Range(0,3);
		GameObject.Find ("Sparks").transform.GetChild (tempVal).GetComponent<ParticleSystem> ().Play ();
	}

	}
