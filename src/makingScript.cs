/*
 * Runs an ingredient-adding sequence: items holds the objects in order, and count marks the
 * current one, which gets a Drag component and a looping scale pulse. Update waits for the current
 * item's collider to touch the bowl, then removes dragging, snaps the item into place and plays
 * its animation. When the animation ends, the matching bowl layer is raised and the coroutine
 * moves count on. The flavour chosen in GameManager picks bowl sprites at start and an extra clip
 * at step 5, and flavour 1 skips step 5.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class makingScript : MonoBehaviour {
	#region Global
	AudioSource thisAudio;
	public GameObject[] items;
	int count = 0;
	/// <summary>
	/// Set when the current item reaches the bowl so the Update check fires once per item; cleared
	/// when count moves on, except when it reaches 6.
	/// </summary>
	bool isCollide;
	#endregion
	void Awake()
	{
	
	}
	// Use this for initialization
	void Start () 
	{
		adsManager.Instance.showAdmobInterstitial();
		thisAudio = GetComponent<AudioSource>();
		addDrag(items[count]);
		blinking(items[count]);
		GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("next").GetComponent<MeshRenderer>().enabled = false;
		GameManager.Instance.isComeFromGameplay = true;
		GameObject.Find("bowlItem6").GetComponent<tk2dSprite>().SetSprite("Selec"+GameManager.Instance.selectedFlavour+"1");
		if(GameManager.Instance.selectedFlavour != 1)
		{
			GameObject.Find("bowlItem5").GetComponent<tk2dSprite>().SetSprite("patch"+GameManager.Instance.selectedFlavour);

			GameObject.Find("Item6").GetComponent<tk2dSprite>().SetSprite("btnSelect"+GameManager.Instance.selectedFlavour);
	
		}
	}
	void Update()
	{
		for(int i= 1;i<=5;i++)
		{
			if(!isCollide)
			{
				if(items[count].GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("bowl").GetComponent<BoxCollider>().bounds))
				{
					iTween.Stop(items[count]);
					isCollide = true;
					removeDrag(items[count]);
					items[count].GetComponent<MeshRenderer>().sortingOrder = 50;
					// Item 4 lands at local x -0.17; every other item lands at 0.52.
					if(count != 4)
					{
						items[count].transform.localPosition = new Vector3(0.52f, 1.080948f, 0.0f);
					}
					else
					{
						items[count].transform.localPosition = new Vector3(-0.17f,1.080948f,0.0f);
					}
					startAnimation(items[count]);
				}
			}
		}
	}

	void startAnimation( GameObject obj) 
	{
		if(count == 5 && GameManager.Instance.selectedFlavour != 1)
		{
			if(GameManager.Instance.selectedFlavour == 2)
			{
				obj.GetComponent<tk2dSpriteAnimator>().Play("strawberry");
			}
			else if(GameManager.Instance.selectedFlavour == 3)
			{
				obj.GetComponent<tk2dSpriteAnimator>().Play("choclate");

			}
			else if(GameManager.Instance.selectedFlavour == 4)
			{
				
				obj.GetComponent<tk2dSpriteAnimator>().Play("vinalla");
			}
		}

		obj.GetComponent<tk2dSpriteAnimator>().Play();
		// Assignment replaces any earlier handler, so only onAnimationCompleted runs when the clip
		// ends.
		obj.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = onAnimationCompleted;		
	}
	
	private void onAnimationCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		bowlMaterials(GameObject.Find("bowlItem" + count));
		StartCoroutine(updateNextTool(0));
	}
	IEnumerator updateNextTool(float delay)
	{
		yield return new WaitForSeconds(delay);
		items[count].SetActive(false);
		if(count < items.Length)
		{
			// With flavour 1 the item at index 5 is skipped, so count goes from 4 straight to 6.
			if(count == 4 && GameManager.Instance.selectedFlavour == 1)
			{
				count = 6;
			}
			else
			{
				count ++;
			}
			Debug.Log("count" + count);
			addDrag(items[count]);
			blinking(items[count]);
			if(count != 6)
			{
				isCollide = false;
				if(count == 5)
					iTween.MoveTo(items[count],iTween.Hash("x",2.997242f,"islocal",true));
			}
			else
			{
				Debug.Log("inside dryer");
				iTween.MoveTo(items[count],iTween.Hash("x",2.449061f,"islocal",true));
			}
		}
		
		GameObject.Find("saltParticle").GetComponent<ParticleSystemRenderer>().sortingOrder = -20;

	}
	void addDrag(GameObject obj){
		obj.AddComponent<Drag>();
		obj.GetComponent<BoxCollider>().center = new Vector3(0f,0f,0f);
	}
	void removeDrag(GameObject obj){
		Destroy(obj.GetComponent<Drag>());
		Destroy(obj.GetComponent<BoxCollider>());
	}

	void blinking(GameObject obj)
	{
		iTween.ScaleTo(obj,iTween.Hash("x",1.1f,"y",1.1f,"easeType", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong,"time",0.4f));
	}
	void bowlMaterials(GameObject obj)
	{
		// Later steps draw above earlier ones: step 2 gets order 12 and step 3 gets 13.
		obj.GetComponent<MeshRenderer>().sortingOrder = count + 10;
	}
	public void backBtn()
	{
		thisAudio.Play();
		// Loads the scene at build index 1; nextBtn below loads index 3.
		Application.LoadLevel(1);
	}
	public void nextBtn()
	{
		thisAudio.Play();
		Application.LoadLevel(3);
	}

}
