/*
 * Runs a drag-and-drop cooking scene: the tools in items are offered one at a time by the index
 * count, and Update watches for the current tool's collider touching the bowl. A hit locks the
 * tool and shows its contents in the matching bowlItem object. Through bowlMaterials or a delayed
 * updateNextTool, the hit then advances count and makes the next tool draggable. Turning the oven
 * on moves the bowl to the burner and offers the first tool. Two lid-and-clock cooking cycles are
 * chained through iTween completion callbacks between lidWorking and doneCooking, and the second
 * cycle reveals the next button; pea pods are emptied separately through peaFunc and peaMovement.
 */
using UnityEngine;
using System.Collections;

public class ChickenStepTwo : MonoBehaviour
{

	AudioSource thisAudio;
	/// <summary>
	/// Tools in the order they are offered; count indexes the one currently draggable, and the bowl
	/// sprite for a tool is found by name as bowlItem plus the same index.
	/// </summary>
	public GameObject[] items;
	int count = 0;
	/// <summary>
	/// Pea pod currently being emptied; it starts as Item3 and is swapped for the next pod after
	/// its six peas have dropped.
	/// </summary>
	GameObject peaObj;
	int peaCount = 1;
	int peaDropCount = 0;
	/// <summary>
	/// Pods swapped in so far; it stops at 2 once the last pod, Item3 (4), is selected.
	/// </summary>
	int TotalPeas=0;
	/// <summary>
	/// Pods emptied so far; it is used in the peainbowl sprite name and stops new pods after four.
	/// </summary>
	int PeaPatch=0;
	/// <summary>
	/// Completed cooking cycles; lidWorking reads it before doneCooking increments it.
	/// </summary>
	int lidpotCount=0;
	/// <summary>
	/// While true, Update skips the collision test, so a drop is handled only once.
	/// </summary>
	bool isCollide = false;
	bool isOvenSwitchEnable=false;
	bool IsCookingDone = false;
	/// <summary>
	/// Gives tool 4 one extra pass through updateNextTool without advancing count.
	/// </summary>
	bool IsSalt=false;
	
		
		
	/// <summary>
	/// Sets the starting state: the next and off buttons stay unusable until cooking ends, the Game
	/// animator is removed after five seconds, and the first ButtonsText child is shown in place of
	/// the second until OvenSwitch swaps them.
	/// </summary>
	void Start ()
	{
		adsManager.Instance.showAdmobInterstitial ();

		peaObj = GameObject.Find ("Item3");
		thisAudio = GetComponent<AudioSource> ();
		GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled = false;
		GameObject.Find ("offBtn").GetComponent<tk2dButton> ().enabled = false;
		Destroy(GameObject.Find ("Game").GetComponent<Animator> (),5.0f);
		GameObject.Find ("ButtonsText").transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = false;
		GameObject.Find ("ButtonsText").transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
		GameManager.Instance.Arrcount = 2;
	}

	void Update ()
	{
		// The loop body runs exactly once per frame.
		for (int k = 1; k <= 1; k++) {
			if (isCollide == false) {
				// Compares the world-space bounds of the current tool and the bowl; removeDrag
				// destroys the tool's collider right after a hit.
				if (items [count].GetComponent<BoxCollider> ().bounds.Intersects (GameObject.Find ("bowl").GetComponent<BoxCollider> ().bounds)) {

					iTween.Stop (items [count]);
					isCollide = true;
					removeDrag (items [count]);
					items [count].GetComponent<MeshRenderer> ().sortingOrder = 50;
					// Indices 4, 7, 8 and 9 are tilted over the bowl or start the lid. The others
					// snap into place, and index 5 plays the water clip first and fills the bowl
					// only when that clip ends.
					if (count != 4 && count != 7 && count != 8&&count!=9 ) {
						Debug.Log ("inside if animation above");
						if (count == 5) {
							startAnimation (items [count]);
							Debug.Log ("inside water animation");
						} else {
							items [count].transform.localPosition = new Vector3 (0.52f, 1.97f, 0f);
							bowlMaterials (GameObject.Find ("bowlItem" + count));
							Debug.Log ("inside else water animation");
						}
					} else {
						Debug.Log ("inside else animation");
						bowlMaterials (GameObject.Find ("bowlItem" + count));
						// Index 9 starts the second cooking cycle. Indices 4, 7 and 8 are tilted
						// and advance after 2.5 seconds, and they bring the salt particle (7) or
						// the pepper particle (4, 8) to sorting order 20 until updateNextTool
						// resets it.
						if (count == 9) {
							StartCoroutine (lidWorking ());
						} else {
							items [count].transform.localPosition = new Vector3 (1.146227f, 3.291215f, 0f);
							items [count].transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 109.89f));
							StartCoroutine (updateNextTool (2.5f));
							if (count == 7) {
								GameObject.Find ("saltParticle").GetComponent<ParticleSystemRenderer> ().sortingOrder = 20;
							} else {
								GameObject.Find ("pepperParticle").GetComponent<ParticleSystemRenderer> ().sortingOrder = 20;
							}
						}
					}

				}
			}
		}
	}

	/// <summary>
	/// Switches the bowl sprite, hides its first child and slides the bowl to x 0.5595913, after
	/// which peaMove brings in the current pod.
	/// </summary>
	void changeTextnComeBack ()
	{
		GameObject.Find ("bowl").GetComponent<tk2dSprite> ().SetSprite ("bowl_03");
		GameObject.Find ("bowl").transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("bowl"), iTween.Hash ("x", 0.5595913f, "islocal", true, "time", 1.0f,
			"onComplete", "peaMove", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Slides the current pod in to x 0.744503 after a delay, while the emptied pod runs its
	/// 0.5-second exit tween.
	/// </summary>
	IEnumerator bringNextPod (float time)
	{
		yield return new WaitForSeconds (time);

		iTween.MoveTo (peaObj, iTween.Hash ("x", 0.744503f, "islocal", true, "time", 0.3f,
			"easeType", "linear","onComplete","","oncompletetarget",gameObject));
	}
		
	/// <summary>
	/// Same slide as bringNextPod without the wait, run as the completion callback of the bowl's
	/// move.
	/// </summary>
	void peaMove ()
	{
		
		iTween.MoveTo (peaObj, iTween.Hash ("x", 0.744503f, "islocal", true, "time", 0.3f,
			"easeType", "linear","onComplete","","oncompletetarget",gameObject));

	}

	/// <summary>
	/// Disables every pea button on the current pod, so further taps do not start a second drop
	/// chain, then starts dropping.
	/// </summary>
	public void peaFunc ()
	{
		for (int i = 0; i < peaObj.transform.childCount; i++) {

			peaObj.transform.GetChild (i).GetComponent<tk2dButton> ().enabled = false;
		}
		StartCoroutine (peaMovement ());
	}

	/// <summary>
	/// Drops one pea per pass: the pea falls 2 units, then peaDestroy hides it, increments
	/// peaDropCount and restarts this coroutine. On the seventh pass the pod slides off, the bowl
	/// sprite advances one step and peaObj switches to the next pod.
	/// </summary>
	IEnumerator peaMovement ()
	{
		yield return new WaitForSeconds (0.5f);

		if (peaDropCount < 6) {
			float yPos = peaObj.transform.GetChild (peaDropCount).localPosition.y;

			iTween.MoveTo (peaObj.transform.GetChild (peaDropCount).gameObject, iTween.Hash ("y", yPos - 2.0f, "islocal", true, "time", 0.1f,
				"easeType", "easeinbounce", "onComplete", "peaDestroy", "oncompletetarget", gameObject));
		} else {
			
			iTween.MoveTo (peaObj, iTween.Hash ("x", 6.95f, "islocal", true, "time", 0.5f,
				"easeType", "linear", "onComplete", "", "oncompletetarget", gameObject));
			bowlMaterials (GameObject.Find ("bowlItem1"));

			PeaPatch++;
			peaDropCount = 0;
			// Example: after the second pod PeaPatch is 2, which gives the sprite peainbowl2_03.
			GameObject.Find ("bowlItem1").GetComponent<tk2dSprite> ().SetSprite ("peainbowl" + PeaPatch + "_03");
			// TotalPeas values 0 and 1 pick pods 2 and 3 and count up; at 2, pod 4 is picked and
			// the counter stays.
			if (TotalPeas == 0) {
				peaObj = GameObject.Find ("Item3 (2)");
				TotalPeas += 1;
			} else if (TotalPeas == 1) {
				peaObj = GameObject.Find ("Item3 (3)");
				TotalPeas += 1;
			} else if (TotalPeas == 2) {
				peaObj = GameObject.Find ("Item3 (4)");
			}

			// After the fourth pod PeaPatch is 4, so no pod is brought back.
			if (PeaPatch < 4) {
				StartCoroutine (bringNextPod (0.5f));
			}
		}
	}

	/// <summary>
	/// Makes the fallen pea fully transparent instead of destroying it, so the pod keeps its six
	/// children and GetChild(peaDropCount) still lines up.
	/// </summary>
	void peaDestroy ()
	{
		peaObj.transform.GetChild (peaDropCount).GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		peaDropCount++;
		StartCoroutine (peaMovement ());
	
	}

	IEnumerator enableFlag ()
	{
		yield return new WaitForSeconds (1.0f);
		isCollide = false;
	}

	/// <summary>
	/// Plays the water clip at full scale and registers onAnimationCompleted, so the bowl fills
	/// only after the clip ends.
	/// </summary>
	void startAnimation (GameObject obj)
	{
		obj.GetComponent<tk2dSpriteAnimator> ().Play ("waterAnimation");
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
		obj.GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = onAnimationCompleted;
	}

	/// <summary>
	/// count still holds the water tool's index here, because updateNextTool has not run yet.
	/// </summary>
	void onAnimationCompleted (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		bowlMaterials (GameObject.Find ("bowlItem" + count));

	}

	/// <summary>
	/// Retires the current tool after the delay and offers the next one. Index 4 is offered twice:
	/// the first pass sets IsSalt and slides items[5] in, and the second pass advances to 5. For
	/// new indexes 5 and 7, isCollide is left true, so Update does not test those tools until the
	/// flag is cleared.
	/// </summary>
	IEnumerator updateNextTool (float delay)
	{
		yield return new WaitForSeconds (delay);
		items [count].SetActive (false);
		CallParticleSystem ();
		// Past the last tool nothing new is offered, but the particle layers are still reset
		// below.
		if (count < items.Length - 1) {
			if (count == 4 && IsSalt == false) {
				IsSalt = true;
				iTween.MoveTo (items [5], iTween.Hash ("x", 2.26f, "islocal", true));
			} else {
				count++;
			}
			Debug.Log ("count" + count);
			addDrag (items [count]);
			blinking (items [count]);
			if (count != 7 && count != 5) {
				isCollide = false;
				Debug.Log ("inside spoon");
				if (count == 6) {
					Debug.Log ("inside water ani");
					if (IsCookingDone == false) {
						
						IsCookingDone = true;
						// Shrinks bowlItem5 to half size, waits 0.6 seconds, then grows it to 1.1
						// over 1.8 seconds while the first cooking cycle starts.
						iTween.ScaleTo (GameObject.Find ("bowlItem5"), iTween.Hash ("x", 0.5f, "y", 0.5f, "easeType", iTween.EaseType.linear, "time", 0.1f));
						yield return new WaitForSeconds (0.6f);
						iTween.ScaleTo (GameObject.Find ("bowlItem5"), iTween.Hash ("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear, "time", 1.8f));
						StartCoroutine (lidWorking ());
					}
				}
			} else {
				Debug.Log ("inside dryer");

			}

		}
		// Pushes both seasoning particles back behind other sprites.
		GameObject.Find ("saltParticle").GetComponent<ParticleSystemRenderer> ().sortingOrder = -20;
		GameObject.Find ("pepperParticle").GetComponent<ParticleSystemRenderer> ().sortingOrder = -20;
	}

	void addDrag (GameObject obj)
	{
		obj.AddComponent<Drag> ();
		obj.GetComponent<BoxCollider> ().center = new Vector3 (0, 0, 0f);
	}

	/// <summary>
	/// Removes Drag and the BoxCollider so a dropped tool is no longer moved or tested; Unity
	/// destroys them at the end of the frame.
	/// </summary>
	void removeDrag (GameObject obj)
	{
		Destroy (obj.GetComponent<Drag> ());
		Destroy (obj.GetComponent<BoxCollider> ());
	}
		

	/// <summary>
	/// Pulses the object's scale toward 0.9 and back indefinitely; iTween.Stop in Update ends it
	/// when the tool reaches the bowl.
	/// </summary>
	void blinking (GameObject obj)
	{		
		iTween.ScaleTo (obj, iTween.Hash ("x", 0.9f, "y", 0.9f, "easeType", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong, "time", 0.4f));

	}

	/// <summary>
	/// Sets the sorting order to count + 10 so later ingredients draw over earlier ones; for
	/// example, index 3 gets 13. Every index except 7 and 8 also advances at once; those two rely
	/// on the delayed updateNextTool started in Update.
	/// </summary>
	void bowlMaterials (GameObject obj)
	{
		obj.GetComponent<MeshRenderer> ().sortingOrder = count + 10;
			Debug.Log ("bowl item" + obj.name);
			if (count != 7 && count != 8) {
				StartCoroutine (updateNextTool (0f));
			}
		}		


	/// <summary>
	/// Plays the click sound and loads scene index 2; nextBtn does the same with index 3.
	/// </summary>
	public void backBtn ()
	{
		thisAudio.Play ();
		Application.LoadLevel(2);
	}

	public void nextBtn ()
	{
		thisAudio.Play ();
		Application.LoadLevel(3);
	}

	IEnumerator openOven ()
	{
		yield return new WaitForSeconds (1.0f);

		iTween.ScaleTo (GameObject.Find ("Lid"), iTween.Hash ("y", -0.59f, "islocal", true, "time", 2.0f));
	}

	/// <summary>
	/// Only the first press counts: the bowl moves onto the burner over two seconds,
	/// enableFirstTool offers items[count] on arrival, and the burner and the second ButtonsText
	/// child are shown.
	/// </summary>
	public void OvenSwitch()
	{
		iTween.Stop (GameObject.Find ("onBtn"));
		if (isOvenSwitchEnable == false) {
			isOvenSwitchEnable = true;

			iTween.MoveTo (GameObject.Find ("bowl"), iTween.Hash ("x", 1.376944f, "islocal", true, "time", 2.0f, "easeType", "linear",
				"onComplete", "enableFirstTool", "oncompletetarget", gameObject));
			GameObject.Find("burnerOn").GetComponent<MeshRenderer>().enabled =true;
			GameObject.Find ("ButtonsText").transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = true;
			GameObject.Find ("ButtonsText").transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		}
	}

	void enableFirstTool ()
	{
		addDrag (items [count]);
		blinking (items [count]);
	}

	public void updatet ()
	{
		StartCoroutine (updateNextTool (0f));
	}

	/// <summary>
	/// Runs when the needle sweep ends. After the first cycle, the lid and clock leave, bowlItem5's
	/// pulse is paused, Item7 to Item9 slide in, and enableTools offers the next tool. After the
	/// second cycle, the stove is switched off and the next button appears.
	/// </summary>
	void doneCooking ()
	{
		lidpotCount++;
		if (lidpotCount == 1) {
			iTween.MoveTo (GameObject.Find ("potLid"), iTween.Hash ("x", 5.45f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 5f));

			iTween.MoveTo (GameObject.Find ("clock"), iTween.Hash ("x", -5.91f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 0.5f,
				"onComplete", "enableTools", "oncompletetarget", gameObject));
			iTween.Pause (GameObject.Find ("bowlItem5"));
			iTween.MoveTo (GameObject.Find ("Item7"), iTween.Hash ("x", -1.11f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 0.5f,
				"onComplete", "", "oncompletetarget", gameObject));
			iTween.MoveTo (GameObject.Find ("Item8"), iTween.Hash ("x", 0.16f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 0.5f,
				"onComplete", "", "oncompletetarget", gameObject));
			iTween.MoveTo (GameObject.Find ("Item9"), iTween.Hash ("x", 2.21f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 0.5f,
				"onComplete", "", "oncompletetarget", gameObject));
		

		} else {
			iTween.MoveTo (GameObject.Find ("potLid"), iTween.Hash ("x", 5.45f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 5f));

			iTween.MoveTo (GameObject.Find ("clock"), iTween.Hash ("x", -5.91f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 0.5f,
				"onComplete", "", "oncompletetarget", gameObject));

			GameObject.Find ("bowlItem9").GetComponent<MeshRenderer> ().enabled = false;
			GameObject.Find ("onBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find ("ButtonsText").transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = false;
			GameObject.Find ("ButtonsText").transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
			GameObject.Find("burnerOn").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
			
		}
	}

	/// <summary>
	/// Resets the needle to 0 for the next cycle and advances to the next tool.
	/// </summary>
	void enableTools ()
	{
		Debug.Log ("count" + count);
		iTween.RotateTo (GameObject.Find ("needle"), iTween.Hash ("z", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 0.1f,
			"onComplete", "", "oncompletetarget", gameObject));
		StartCoroutine (updateNextTool (0f));
	}

	/// <summary>
	/// Runs one cycle: the lid closes, bowlItem5 pulses, the clock slides in, the cooked sprite is
	/// set and earlier bowl items are hidden, followed by a 9.5-second needle sweep. With
	/// lidpotCount read before doneCooking increments it, the first cycle shows cooked2_03 and the
	/// second shows finalcooked_03.
	/// </summary>
	IEnumerator lidWorking ()
	{
		
		yield return new WaitForSeconds (0.8f);
		iTween.MoveTo (GameObject.Find ("potLid"), iTween.Hash ("x", -0.4977131f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 4f));
		yield return new WaitForSeconds (1.0f);

		iTween.ScaleTo (GameObject.Find ("bowlItem5"), iTween.Hash ("x", 1f, "y", 1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.4f));

		yield return new WaitForSeconds (2f);
		iTween.MoveTo (GameObject.Find ("clock"), iTween.Hash ("x", 0.91f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 0.5f));
		yield return new WaitForSeconds (0.9f);
		if (lidpotCount== 1) {
			GameObject.Find("bowlItem5").GetComponent<tk2dSprite>().SetSprite("finalcooked_03");
		} else {
			GameObject.Find("bowlItem5").GetComponent<tk2dSprite>().SetSprite("cooked2_03");
		}
		for (int i = 0; i <= 4; i++) {
			// GameObject.Find returns only active objects, so bowl items that are already inactive
			// are skipped.
			if (GameObject.Find ("bowlItem" + i) != null) {
				GameObject.Find ("bowlItem" + i).SetActive (false);
			}
		}
		iTween.RotateTo (GameObject.Find ("needle"), iTween.Hash ("z", -180.0f, "easeType", iTween.EaseType.linear, "islocal", true, "time", 9.5f,
			"onComplete", "doneCooking", "oncompletetarget", gameObject));

	}

	/// <summary>
	/// Plays one flavour effect for selectedFlavour 1, 2 or 3, and none for any other value; it
	/// runs each time a tool is retired.
	/// </summary>
	void CallParticleSystem()
	{
		if (GameManager.Instance.selectedFlavour == 3) {
			GameObject.Find("mashroom").GetComponent<ParticleSystem>().Play();
		}
		if (GameManager.Instance.selectedFlavour == 2) {
			GameObject.Find("corn").GetComponent<ParticleSystem>().Play();
		}
		if (GameManager.Instance.selectedFlavour == 1) {
			GameObject.Find("peaSpark").GetComponent<ParticleSystem>().Play();
		}

	}
}
