/*
 * Drives a level-select screen whose buttons are unlocked by saved progress. Start enables the
 * buttons below Preferences.Instance.LevelUnlock, dims the rest, and starts a coroutine chain that
 * slides the first three buttons in one at a time. Choosing a level hides every other button and
 * moves the chosen one to a fixed spot. It then records the level in Preferences and GameManager,
 * shows the platform activity indicator and loads scene 2 after two seconds. backBtn loads scene
 * 0.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour
{
	public GameObject[] buttons;
	int countInc;
	float xPos;

	
	// Use this for initialization
	void Start ()
	{
		GameManager.Instance.isComeFromGameplay = true;
		for (int i =0; i<buttons.Length; i++) {
				// With LevelUnlock 2, buttons 0 and 1 stay clickable; from index 2 onward the
				// tk2dButton is disabled and the sprite is drawn at half alpha.
				if(i<Preferences.Instance.LevelUnlock)
				{
				buttons [i].GetComponent<tk2dButton> ().enabled = true;
			} else {
				buttons [i].GetComponent<tk2dButton> ().enabled = false;
				buttons[i].GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
				}
		}

		StartCoroutine (movement());
				}



	void LateUpdate ()
	{
		if (Input.GetKey (KeyCode.Escape)) {
		}
	}

	void LevelsCommon (int LevelNumber)
	{
		for (int i=0; i<buttons.Length; i++) {
			// LevelNumber is 1-based, so level 3 maps to buttons[2]. That button stays active but
			// loses its click and its moveupandDown component; every other button is deactivated.
			if (LevelNumber - 1 == i) {
				buttons [LevelNumber - 1].GetComponent<tk2dButton> ().enabled = false;
				Destroy (buttons [LevelNumber - 1].GetComponent<moveupandDown>());
			} else {
				buttons [i].SetActive(false);
			}
		}
		iTween.MoveTo (buttons [LevelNumber - 1], iTween.Hash ("x", 6.036102f, "y", 0.4495595f, "islocal", true));
		Preferences.Instance.Level = LevelNumber;
		GameManager.Instance.selectedFlavour = LevelNumber;
		Debug.Log ("selected flavour" + GameManager.Instance.selectedFlavour);
		StartActivityIndicator ();
		// The two-second wait in openScene gives the MoveTo tween time to play before the scene
		// changes.
		StartCoroutine (openScene());
		}

	IEnumerator openScene()
	{
		yield return new WaitForSeconds (2f);
		Application.LoadLevel (2);
	}

	public void Levels (int btnNo)
	{
		LevelsCommon (btnNo);
		}

	public void backBtn()
	{
		Application.LoadLevel (0);
	}

	public static void StartActivityIndicator ()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();
	}

	IEnumerator movement()
	{
			yield return new WaitForSeconds(1f);
		// Passes 0, 1 and 2 send their button to x 7.13, 5.13 and 6.93, so buttons must hold at
		// least three entries.
		if (countInc == 0) {
			xPos = 7.13f;
				} else if(countInc == 1) {
						xPos=5.13f;
				} else if (countInc==2) {
						xPos=6.93f;
				}

		if(countInc<3)
		{
		iTween.MoveTo(buttons[countInc],iTween.Hash("x",xPos,  "islocal", true, "time", 1.5f, "easeType", "spring",
		                                                    "onComplete", string.Empty, "oncompletetarget", gameObject));
			StartCoroutine (movement());
		}
		countInc=countInc+1;
	}
		
		
}
