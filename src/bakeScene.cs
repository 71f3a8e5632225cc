/*
 * Runs the baking step: one dragged item is dropped into the oven, the lid closes, a
 * flavour-specific bake animation plays, and then the lid reopens and the next button appears.
 * Start arms items[count] and sets the cup sprite from the selected flavour, and Update detects
 * the oven contact. The coroutines then chain the lid, the animation and the button reveal by
 * fixed delays and the animation-completed callback.
 */
using System.Collections;
using UnityEngine;

public class bakeScene : MonoBehaviour
{
	private AudioSource thisAudio;

	public GameObject[] items;

	private int count;

	private bool isCollide;

	private bool isLidOpen;

	private void Start()
	{
		adsManager.Instance.showAdmobInterstitial();
		thisAudio = GetComponent<AudioSource>();
		addDrag(items[count]);
		blinking(items[count]);
		GameObject.Find("bakenext").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("bakenext").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("bakingItem1").GetComponent<tk2dSprite>().SetSprite("bakeCup" + GameManager.Instance.selectedFlavour);
	}

	/// <summary>
	/// count is never changed in this class, so only items[0] is ever tested. isCollide stops the
	/// test after contact, since removeDrag destroys the collider it reads.
	/// </summary>
	private void Update()
	{
		for (int i = 1; i <= 1; i++)
		{
			if (!isCollide && items[count].GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("Oven").GetComponent<BoxCollider>().bounds))
			{
				iTween.Stop(items[count]);
				items[count].GetComponent<tk2dSprite>().SortingOrder = 4;
				isCollide = true;
				removeDrag(items[count]);
				iTween.MoveTo(items[count], iTween.Hash("x", 0.7288084f, "y", 0.5058739f, "islocal", true));
				StartCoroutine(startAnimation());
			}
		}
	}

	/// <summary>
	/// The 2.2 s wait outlasts the 2 s lid tween, so baking starts only after the lid has closed.
	/// </summary>
	private IEnumerator startAnimation()
	{
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(GameObject.Find("Lid"), iTween.Hash("y", 1f, "islocal", true, "time", 2f));
		yield return new WaitForSeconds(2.2f);
		GameObject.Find("bakingItem1").GetComponent<tk2dSpriteAnimator>().Play("bake" + GameManager.Instance.selectedFlavour);
		// Registering the callback here ties the lid reopening and the next button to the end of
		// the bake clip.
		GameObject.Find("bakingItem1").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = onAnimationCompleted;
	}

	private void onAnimationCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		StartCoroutine(openOvenDoor(0.6f));
	}

	private IEnumerator openOvenDoor(float delay)
	{
		yield return new WaitForSeconds(delay);
		GameObject.Find("bakenext").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("bakenext").GetComponent<MeshRenderer>().enabled = true;
		iTween.ScaleTo(GameObject.Find("Lid"), iTween.Hash("y", -0.59f, "islocal", true, "time", 2f));
	}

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
		iTween.ScaleTo(obj, iTween.Hash("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.4f));
	}

	public void backBtn()
	{
		thisAudio.Play();
		Application.LoadLevel(3);
	}

	public void nextBtn()
	{
		thisAudio.Play();
		Application.LoadLevel(4);
	}
}
