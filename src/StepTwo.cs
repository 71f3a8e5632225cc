/*
 * Runs the second cooking step, where ingredient items are dragged one at a time into a bowl on
 * the stove. Start hides the next button and shows the first button label, and OvenSwitch then
 * slides the bowl over and makes items[count] draggable. Each frame Update tests the active item
 * against the bowl, snaps it into place and hands off to bowlMaterials and updateNextTool, which
 * advance count and arm the next item. Peas take a separate path through peaFunc, peaMovement and
 * peaDestroy, which drop six peas per pod across up to four pods. The shared isCollide flag gates
 * Update so each item is handled once.
 */
using System.Collections;
using UnityEngine;

public class StepTwo : MonoBehaviour
{
	private AudioSource thisAudio;

	/// <summary>
	/// Ordered ingredient objects; count indexes the one currently in play.
	/// </summary>
	public GameObject[] items;

	private int count;

	/// <summary>
	/// Number of the pea sprite currently shown in the bowl; it counts up from zero to pick the
	/// next sprite.
	/// </summary>
	private int peaCount = 1;

	/// <summary>
	/// Index of the next pea child to drop from the current pod, counting 0 to 6.
	/// </summary>
	private int peaDropCount;

	/// <summary>
	/// Selects which pod object peaMovement loads after the current pod is emptied.
	/// </summary>
	private int TotalPeas;

	private int PeaPatch;

	/// <summary>
	/// While true, Update skips its bounds test. It must be set when the item's collider is
	/// removed, because later frames would otherwise call GetComponent&lt;BoxCollider&gt;() on an
	/// item that no longer has one.
	/// </summary>
	private bool isCollide;

	private bool isOvenSwitchEnable;

	private GameObject peaObj;

	private void Start()
	{
		adsManager.Instance.showAdmobInterstitial();
		Debug.Log("selected flavour step2" + GameManager.Instance.selectedFlavour);
		peaObj = GameObject.Find("Item3");
		thisAudio = GetComponent<AudioSource>();
		GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("next").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("offBtn").GetComponent<tk2dButton>().enabled = false;
		// Removes the Game object's Animator after five seconds, so its entry animation runs only
		// briefly.
		Destroy(GameObject.Find("Game").GetComponent<Animator>(), 5f);
		GameObject.Find("ButtonsText").transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("ButtonsText").transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
		GameManager.Instance.Arrcount = 2;
	}

	private void Update()
	{
		// The loop runs once, so each continue ends the frame's check early.
		for (int i = 1; i <= 1; i++)
		{
			if (isCollide)
			{
				continue;
			}
			if (!items[count].GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("bowl").GetComponent<BoxCollider>().bounds))
			{
				continue;
			}
			iTween.Stop(items[count]);
			isCollide = true;
			removeDrag(items[count]);
			items[count].GetComponent<MeshRenderer>().sortingOrder = 50;
			// Items 4 and 5 are poured rather than dropped, so all other indexes snap into the
			// bowl and advance at once.
			if (count != 4 && count != 5)
			{
				Debug.Log("inside if");
				items[count].transform.localPosition = new Vector3(0.52f, 1.97f, 0f);
				bowlMaterials(GameObject.Find("bowlItem" + count));
				continue;
			}
			Debug.Log("inside else");
			// Pouring item 4 hides the first three bowl layers, bowlItem0 to bowlItem2.
			if (count == 4)
			{
				for (int j = 0; j <= 2; j++)
				{
					GameObject.Find("bowlItem" + j).GetComponent<MeshRenderer>().enabled = false;
				}
			}
			items[count].transform.localPosition = new Vector3(1.146227f, 3.291215f, 0f);
			items[count].transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 109.89f));
			bowlMaterials(GameObject.Find("bowlItem" + count));
			// bowlMaterials does not advance for items 4 and 5, so this 2.5-second delay leaves
			// time for the tilted item and its particles to show before the next tool arrives.
			StartCoroutine(updateNextTool(2.5f));
			if (count == 4)
			{
				GameObject.Find("saltParticle").GetComponent<ParticleSystemRenderer>().sortingOrder = 20;
			}
			else
			{
				GameObject.Find("pepperParticle").GetComponent<ParticleSystemRenderer>().sortingOrder = 20;
			}
		}
	}

	private void changeTextnComeBack()
	{
		GameObject.Find("bowl").GetComponent<tk2dSprite>().SetSprite("bowl_03");
		GameObject.Find("bowl").transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
		// When the bowl reaches its position, iTween calls peaMove on this object to slide in the
		// pea pod.
		iTween.MoveTo(GameObject.Find("bowl"), iTween.Hash("x", 0.5595913f, "islocal", true, "time", 1f, "onComplete", "peaMove", "oncompletetarget", gameObject));
	}

	private IEnumerator bringNextPod(float time)
	{
		yield return new WaitForSeconds(time);
		iTween.MoveTo(peaObj, iTween.Hash("x", 0.744503f, "islocal", true, "time", 0.3f, "easeType", "linear", "onComplete", string.Empty, "oncompletetarget", gameObject));
	}

	private void peaMove()
	{
		iTween.MoveTo(peaObj, iTween.Hash("x", 0.744503f, "islocal", true, "time", 0.3f, "easeType", "linear", "onComplete", string.Empty, "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Disables every pea button on the pod so it cannot be tapped twice, then starts the drop
	/// chain.
	/// </summary>
	public void peaFunc()
	{
		for (int i = 0; i < peaObj.transform.childCount; i++)
		{
			peaObj.transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
		}
		StartCoroutine(peaMovement());
	}

	/// <summary>
	/// Drops the peas one at a time. Each drop tweens 2 units down over 0.1 s and calls peaDestroy,
	/// which hides that pea, increments peaDropCount and calls this method again. The pod therefore
	/// needs at least six children.
	/// </summary>
	private IEnumerator peaMovement()
	{
		yield return new WaitForSeconds(0.5f);
		if (peaDropCount < 6)
		{
			float yPos = peaObj.transform.GetChild(peaDropCount).localPosition.y;
			iTween.MoveTo(peaObj.transform.GetChild(peaDropCount).gameObject, iTween.Hash("y", yPos - 2f, "islocal", true, "time", 0.1f, "easeType", "easeinbounce", "onComplete", "peaDestroy", "oncompletetarget", gameObject));
			yield break;
		}
		// After six drops the empty pod slides off to x 6.95 and the bowl sprite moves to the next
		// pea stage. For example, the first pod makes PeaPatch 1 and shows "peainbowl1_03".
		iTween.MoveTo(peaObj, iTween.Hash("x", 6.95f, "islocal", true, "time", 0.5f, "easeType", "linear", "onComplete", string.Empty, "oncompletetarget", gameObject));
		isCollide = true;
		bowlMaterials(GameObject.Find("bowlItem1"));
		PeaPatch++;
		peaDropCount = 0;
		GameObject.Find("bowlItem1").GetComponent<tk2dSprite>().SetSprite("peainbowl" + PeaPatch + "_03");
		// The first three pods are Item3, Item3 (2) and Item3 (3), and the fourth is Item3 (4).
		// TotalPeas stops at 2, so later rounds keep Item3 (4).
		if (TotalPeas == 0)
		{
			peaObj = GameObject.Find("Item3 (2)");
			TotalPeas++;
		}
		else if (TotalPeas == 1)
		{
			peaObj = GameObject.Find("Item3 (3)");
			TotalPeas++;
		}
		else if (TotalPeas == 2)
		{
			peaObj = GameObject.Find("Item3 (4)");
		}
		// Pods stop after the fourth, when PeaPatch reaches 4.
		if (PeaPatch < 4)
		{
			StartCoroutine(bringNextPod(0.5f));
		}
	}

	private void peaDestroy()
	{
		peaObj.transform.GetChild(peaDropCount).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		peaDropCount++;
		StartCoroutine(peaMovement());
	}

	private IEnumerator enableFlag()
	{
		yield return new WaitForSeconds(1f);
		isCollide = false;
	}

	private void startAnimation(GameObject obj)
	{
		obj.GetComponent<tk2dSpriteAnimator>().Play("butterAnimation");
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
		obj.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = onAnimationCompleted;
	}

	private void onAnimationCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
	}

	/// <summary>
	/// Hides the finished item and plays the flavour's particle effect. If any items remain, it
	/// arms the next one with drag and a pulsing scale. If the finished item is the last, count
	/// stays put and isCollide is left as it was.
	/// </summary>
	private IEnumerator updateNextTool(float delay)
	{
		yield return new WaitForSeconds(delay);
		items[count].SetActive(false);
		CallParticleSystem();
		if (count < items.Length - 1)
		{
			count++;
			Debug.Log("count" + count);
			addDrag(items[count]);
			blinking(items[count]);
			// Indexes 2, 7 and 11 keep isCollide true and instead slide the item to x -0.22.
			// Indexes 8 and 10 also set it back to true after the reset below.
			if (count != 2 && count != 7 && count != 11)
			{
				isCollide = false;
				Debug.Log("inside spoon");
				Debug.Log("count inside" + count);
				if (count == 8)
				{
					isCollide = true;
					iTween.MoveTo(GameObject.Find("Item71"), iTween.Hash("x", 3.57f, "islocal", true));
				}
				if (count == 10)
				{
					isCollide = true;
					iTween.MoveTo(GameObject.Find("Item33 (2)"), iTween.Hash("x", -0.4f, "islocal", true));
					addDrag(GameObject.Find("Item33 (2)"));
					blinking(GameObject.Find("Item33 (2)"));
				}
				if (count == 4)
				{
					Debug.Log("count 4 inside");
					GameObject.Find("Bg1").GetComponent<MeshRenderer>().enabled = false;
					GameObject.Find("Bg2").GetComponent<MeshRenderer>().enabled = false;
					GameObject.Find("Bg2 (1)").GetComponent<MeshRenderer>().enabled = false;
					iTween.MoveTo(GameObject.Find("Item5"), iTween.Hash("x", -1.78f, "islocal", true));
					iTween.MoveTo(GameObject.Find("Item6"), iTween.Hash("x", -0.75f, "islocal", true));
					iTween.MoveTo(GameObject.Find("Bg2 (3)"), iTween.Hash("x", -1.78f, "islocal", true));
				}
			}
			else
			{
				Debug.Log("inside dryer");
				iTween.MoveTo(items[count], iTween.Hash("x", -0.22f, "islocal", true));
			}
		}
		// Both pour particles are sent behind the scene on every call, even when no item is left
		// to advance to.
		GameObject.Find("saltParticle").GetComponent<ParticleSystemRenderer>().sortingOrder = -20;
		GameObject.Find("pepperParticle").GetComponent<ParticleSystemRenderer>().sortingOrder = -20;
	}

	/// <summary>
	/// Attaches the Drag component and recentres the collider that Update tests against the bowl.
	/// </summary>
	private void addDrag(GameObject obj)
	{
		obj.AddComponent<Drag>();
		obj.GetComponent<BoxCollider>().center = new Vector3(0f, 0f, 0f);
	}

	private void removeDrag(GameObject obj)
	{
		Destroy(obj.GetComponent<Drag>());
		Destroy(obj.GetComponent<BoxCollider>());
	}

	private void blinking(GameObject obj)
	{
		// Loops a 0.4 s ping-pong scale to 0.9 until iTween.Stop is called on the object, which
		// Update does on contact.
		iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "easeType", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong, "time", 0.4f));
	}

	/// <summary>
	/// Sorts each bowl layer above earlier ones (count + 10). For example, item 3 gets order 13.
	/// Only items other than 4 and 5 advance here, with no delay.
	/// </summary>
	private void bowlMaterials(GameObject obj)
	{
		obj.GetComponent<MeshRenderer>().sortingOrder = count + 10;
		if (count == 0)
		{
			obj.GetComponent<tk2dSpriteAnimator>().Play("butterAnimation");
		}
		if (count != 4 && count != 5)
		{
			StartCoroutine(updateNextTool(0f));
		}
	}

	public void backBtn()
	{
		thisAudio.Play();
		Application.LoadLevel(2);
	}

	public void nextBtn()
	{
		thisAudio.Play();
		Application.LoadLevel(3);
	}

	private IEnumerator openOven()
	{
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(GameObject.Find("Lid"), iTween.Hash("y", -0.59f, "islocal", true, "time", 2f));
	}

	/// <summary>
	/// Works only once: the first press moves the bowl onto the burner over 2 s and then calls
	/// enableFirstTool. Later presses only stop the onBtn tween.
	/// </summary>
	public void OvenSwitch()
	{
		iTween.Stop(GameObject.Find("onBtn"));
		if (!isOvenSwitchEnable)
		{
			isOvenSwitchEnable = true;
			iTween.MoveTo(GameObject.Find("bowl"), iTween.Hash("x", 1.376944f, "islocal", true, "time", 2f, "easeType", "linear", "onComplete", "enableFirstTool", "oncompletetarget", gameObject));
			GameObject.Find("burnerOn").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("ButtonsText").transform.GetChild(1).GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("ButtonsText").transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
		}
	}

	private void enableFirstTool()
	{
		addDrag(items[count]);
		blinking(items[count]);
	}

	public void updatet()
	{
		StartCoroutine(updateNextTool(0f));
	}

	/// <summary>
	/// Flavour values 1, 2 and 3 each play one particle system. Any other value plays none.
	/// </summary>
	private void CallParticleSystem()
	{
		if (GameManager.Instance.selectedFlavour == 3)
		{
			GameObject.Find("mashroom").GetComponent<ParticleSystem>().Play();
		}
		if (GameManager.Instance.selectedFlavour == 2)
		{
			GameObject.Find("corn").GetComponent<ParticleSystem>().Play();
		}
		if (GameManager.Instance.selectedFlavour == 1)
		{
			GameObject.Find("peaSpark").GetComponent<ParticleSystem>().Play();
		}
	}
}
