/*
 * Runs one decorating scene: the player picks a category from a scroll bar, picks an item in the
 * sliding dialogue that opens, and the choice either changes a fixed sprite on the donut or arms
 * tap-to-place stickers that Update drops onto the donutMaterial collider. btnSelection sets
 * dialgueCategory, onItemsPress stores the item number in temp, and Update builds sprite names
 * from both. nextBtn switches to the finish stage, where eatBtn and sceneno let taps stamp bite
 * masks, and the screenshot button saves a numbered PNG that Update polls for. A pan and pizza
 * chain of iTween callbacks and coroutines is driven by countBaking and pizzaBakingStarted.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class Scene4 : MonoBehaviour {
    private	AudioSource	thisAudio;
    private string sauceTypes = "circle";
    /// <summary>
    /// Item number chosen in onItemsPress; sprite names are built as dialgueCategory + temp + ")".
    /// </summary>
    private int temp=1;
    private int tempSauce = 1;
    private int tempShape = 1;
    /// <summary>
    /// Sprite-name prefix set by btnSelection, such as "topping (", compared by exact string in
    /// onItemsPress and Update.
    /// </summary>
    private string dialgueCategory;
    private string imageStr;
    public GameObject[] dialgues;
    private int countBaking;
    private int sceneno;
    /// <summary>
    /// True once an item has been picked, or after crossBtn; Update only places topping or candy
    /// stickers while it is true.
    /// </summary>
    private bool isDialogueDisable;
    /// <summary>
    /// Alpha of PizzaShape, raised by each changeOpacity pass.
    /// </summary>
    private float inc = 0.5f;
	/// <summary>
	/// Shared counter for naming placed "item" and "custom" objects, so the two kinds never reuse a
	/// number within one scene run.
	/// </summary>
	private int count=1;
    private bool pizzaBakingStarted;
    private bool isPizzaDone;
    private bool isCheese;
    private bool startEating;
    private bool isCaptureStarted;
    public GameObject bakingBg,scrollBar,sideorder,sideorderBtn,fbbtn,replaybtn,screenshotBtn,finalSceneEatBtn,pointer;
    private string folder="frame dumps";
    private int picCount;
    private int tempFileCount;
    private int frameCount;
    /// <summary>
    /// Configures the donut for GameManager.Instance.selectedFlavour 1 to 4 by copying the sprite
    /// collection from shape1 or shape2, showing the matching "_03" sprite and putting that
    /// flavour's dialogue in dialgues[0]; any other value leaves the scene objects as they are. The
    /// next button starts hidden and disabled.
    /// </summary>
    void Start () {
		Debug.Log ("selected flavour scene4"+GameManager.Instance.selectedFlavour);
	    thisAudio = gameObject.GetComponent<AudioSource>();
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("next").GetComponent<MeshRenderer>().enabled = false;

        GameManager.Instance.Arrcount = 8;
        if (GameManager.Instance.selectedFlavour == 1)
        {
            GameObject.Find("donut (1)").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape1").GetComponent<tk2dSprite>().Collection;
            GameObject.Find("donut").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape1").GetComponent<tk2dSprite>().Collection;
            GameObject.Find("donut").GetComponent<tk2dSprite>().SetSprite("circle_03");
            dialgues[0] = GameObject.Find("CIRCLES");
        }
        else if (GameManager.Instance.selectedFlavour == 2)
        {
            GameObject.Find("donut (1)").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape1").GetComponent<tk2dSprite>().Collection;
            GameObject.Find("donut").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape1").GetComponent<tk2dSprite>().Collection;
            GameObject.Find("donut").GetComponent<tk2dSprite>().SetSprite("flower_03");
            dialgues[0] = GameObject.Find("FLOWERS");
        }
        else if (GameManager.Instance.selectedFlavour == 3)
        {
            GameObject.Find("donut (1)").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape2").GetComponent<tk2dSprite>().Collection;
            GameObject.Find("donut").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape2").GetComponent<tk2dSprite>().Collection;
            GameObject.Find("donut").GetComponent<tk2dSprite>().SetSprite("heart_03");
            dialgues[0] = GameObject.Find("HEARTS");
        }
        else if (GameManager.Instance.selectedFlavour == 4)
        {
            GameObject.Find("donut (1)").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape2").GetComponent<tk2dSprite>().Collection;
            GameObject.Find("donut").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape2").GetComponent<tk2dSprite>().Collection;
            GameObject.Find("donut").GetComponent<tk2dSprite>().SetSprite("mickey_03");
            dialgues[0] = GameObject.Find("MICKEYS");
        }
        pointer.SetActive(false);
        adsManager.Instance.showAppLovin();
	}
	void Update()
    {
        // The screenshot is written after the frame, so the spinner keeps running until the file
        // at imageStr appears on disk.
        if (isCaptureStarted)
        {
            Debug.Log("pic updating");
            if (File.Exists(imageStr))
            {
                Handheld.StopActivityIndicator();
                Debug.Log("pic captured");
                isCaptureStarted = false;
            }
        }
		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
        {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// The hit branch also needs the mouse button to have gone down this frame, not only a
			// touch.
			if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0)) {
				if (hit.transform.name.Contains("donutMaterial")) {
                    // Stickers come only from the topping and candy categories; shape, expression
                    // and bear picks are handled in onItemsPress.
                    if (dialgueCategory == "candies (" || dialgueCategory == "topping (")
                    {
						if (isDialogueDisable) {
							// Post-increment: with count at 3 the object is named "item3" and
							// count becomes 4.
							GameObject newobj = new GameObject ("item" + (count++));
                            newobj.transform.parent = GameObject.Find("donutMaterial").transform;
                            newobj.AddComponent<tk2dSprite>();
                            pointer.SetActive(false);
                            newobj.GetComponent<tk2dSprite>().Collection = GameObject.Find("ScreenToppings").GetComponent<tk2dSprite>().Collection;
							// With dialgueCategory "candies (" and temp 2 the sprite name becomes
							// "candies (2)".
							newobj.GetComponent<tk2dSprite>().SetSprite (dialgueCategory + temp + ")");
                            if (dialgueCategory == "topping (")
                            {
                                newobj.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
                            }
							newobj.GetComponent<tk2dSprite>().SortingOrder = 14;
							// The tap is turned into a world point 10 units from the camera, and
							// that point is used as the local position under donutMaterial.
							newobj.transform.localPosition = Camera.main.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x,Input.mousePosition.y, 10));
						}
					}
                    // Eating needs both the finish stage (sceneno set by nextBtn) and the eat
                    // button (startEating); each tap plays the bite sound unless it is already
                    // playing, and clones the "mask" object at the tap point.
                    if (sceneno == 1 && startEating)
                    {
                        if (!GameObject.Find("eatSOund").GetComponent<AudioSource>().isPlaying)
                        {
                            GameObject.Find("eatSOund").GetComponent<AudioSource>().Play();
                        }
                        Instantiate(GameObject.Find("mask"), Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)), Quaternion.identity);
                    }
				}
			}
		}

	}

	/// <summary>
	/// Clears Arrcount and loads scene index 2.
	/// </summary>
	public void backBtn(){
		GameManager.Instance.Arrcount = 0;
        thisAudio.Play();
		Application.LoadLevel(2);

	}
	public void nextBtn()       
    {
        // Caps the unlock counter at 4: a value of 3 becomes 4 and a value of 4 stays 4.
        if (Preferences.Instance.LevelUnlock <4)
        {
            Preferences.Instance.LevelUnlock += 1;
        }
        // particleSys restarts itself every 2 seconds, so sparks keep firing until
        // StopAllCoroutines runs or the object is destroyed.
        StartCoroutine(particleSys());
        GameManager.Instance.Arrcount = 0;
        thisAudio.Play();
        // Slides the scroll bar away and brings the share, replay, screenshot and eat buttons in,
        // then hides the navigation buttons for the finish stage.
        iTween.MoveTo(GameObject.Find("ScrollBar"), iTween.Hash("y", -4.79f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        iTween.MoveTo(GameObject.Find("fb"), iTween.Hash("x", -7.62812f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.6f));
        iTween.MoveTo(GameObject.Find("replay"), iTween.Hash("x", -5.976562f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.6f));
        iTween.MoveTo(GameObject.Find("screenshot"), iTween.Hash("x", -4.324725f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.6f));
        iTween.MoveTo(GameObject.Find("eat"), iTween.Hash("y", 3.09f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 1f));
        isDialogueDisable = false;
        // sceneno 1 is what Update checks before eating taps take effect.
        sceneno = 1;
        fbbtn.SetActive(true);
        replaybtn.SetActive(true);
        screenshotBtn.SetActive(true);
        finalSceneEatBtn.SetActive(true);
        GameObject.Find("next").SetActive(false);
        GameObject.Find("prev").SetActive(false);
        sideorderBtn.SetActive(false);
    }

    /// <summary>
    /// Parameter i is 1-based: i = 2 slides dialgues[1] into view at y -1.29 and sends every other
    /// dialogue up to 9.49.
    /// </summary>
    public void btnSelection(int i)
    {
        pointer.SetActive(false);
        thisAudio.Play();
        // Clearing the flag stops Update from placing stickers while a dialogue is open.
        isDialogueDisable = false;
        iTween.MoveTo(GameObject.Find("ScrollBar"), iTween.Hash("y", -4.79f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("y", -5.98f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        iTween.MoveTo(GameObject.Find("prev"), iTween.Hash("y", -5.98f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        for (int j = 0; j < dialgues.Length; j++)
        {
            if ((i) == (j + 1))
            {
                Debug.Log("inside if dialgues");
                dialgues[j].SetActive(true);
                iTween.Resume(dialgues[j]);
                // emitSpark is called on this object when the slide-in tween finishes.
                iTween.MoveTo(dialgues[j], iTween.Hash("y", -1.29f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.4f,"onComplete","emitSpark","oncompletetarget",gameObject));
            }
            else
            {
                iTween.MoveTo(dialgues[j], iTween.Hash("y", 9.49f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.4f));
                Debug.Log("inside else dialgues");
            }

        }

        // Category 1 takes its prefix from the flavour, so flavour 3 gives "heart ("; a flavour
        // outside 1 to 4 leaves the previous category in place.
        if (i == 1)
        {
            if (GameManager.Instance.selectedFlavour == 1)
            {
                dialgueCategory = "circle (";
            }
            else if (GameManager.Instance.selectedFlavour == 2)
            {
                dialgueCategory = "flower (";

            }
            else if (GameManager.Instance.selectedFlavour == 3)
            {
                dialgueCategory = "heart (";

            }
            else if (GameManager.Instance.selectedFlavour == 4)
            {
                dialgueCategory = "mickey (";

            }
        }
        else if (i == 2)
        {
            dialgueCategory = "topping (";
        }
        else if (i == 3)
        {
            dialgueCategory = "candies (";
        }
        else if (i == 4)
        {
            dialgueCategory = "expressions (";
        }
        else if (i == 5)
        {
            dialgueCategory = "bear (";
            // Shows the next button for the bear category, although its tk2dButton is switched off
            // again a few lines below until onItemsPress re-enables it.
            GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
        }
        // Next and prev stay unclickable while a dialogue is open; onItemsPress and crossBtn turn
        // them back on.
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("prev").GetComponent<tk2dButton>().enabled = false;
    }
    /// <summary>
    /// Parameter k is the 1-based item number inside the open dialogue. The method restores the
    /// navigation bar, records the pick, applies it for the current category, and then pauses and
    /// hides every dialogue.
    /// </summary>
    public void onItemsPress(int k)
    {
        emitSpark();
        GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("prev").GetComponent<tk2dButton>().enabled = true;
        iTween.MoveTo(GameObject.Find("ScrollBar"), iTween.Hash("y", -1.378152f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("y", 3.56f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        iTween.MoveTo(GameObject.Find("prev"), iTween.Hash("y", 3.52f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        temp = k;
        // Setting the flag arms Update, so topping and candy picks are placed by later taps rather
        // than here.
        isDialogueDisable = true;
        if (dialgueCategory == "circle (" || dialgueCategory=="flower ("|| dialgueCategory=="heart (" || dialgueCategory=="mickey (")  
        {
            GameObject.Find("donut (1)").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f);
            // Shape categories swap the donut top directly; category "flower (" with k 4 gives
            // sprite "flower (4)" at full white tint.
            GameObject.Find("donut (1)").GetComponent<tk2dSprite>().SetSprite(dialgueCategory+temp+")");
        }
        if (dialgueCategory  == "topping (")
        {
            // Topping and candy picks only show the pointer hint; the sticker is created in Update
            // on a tap.
            pointer.SetActive(true);
        }

        if (dialgueCategory == "candies (")
        {
            pointer.SetActive(true);
        }

        if (dialgueCategory == "expressions (")
        {
            GameObject.Find("Screenexpression").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f);
            GameObject.Find("Screenexpression").GetComponent<tk2dSprite>().SetSprite("expressions (" + temp + ")");
        }
        if (dialgueCategory == "bear (")
        {
            GameObject.Find("ScreenBear").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f);
            GameObject.Find("ScreenBear").GetComponent<tk2dSprite>().SetSprite("bear (" + temp + ")");
        }

        if (dialgueCategory == "fruit")
        {
            // Creates a draggable sprite under CupCover tagged "custom"; with count at 1 it is
            // named "custom1", count becomes 2 and Arrcount is set to 2.
            GameObject newobj = new GameObject("custom" + (count++));
            newobj.transform.parent = GameObject.Find("CupCover").transform;
            newobj.AddComponent<tk2dSprite>();
            newobj.GetComponent<tk2dSprite>().Collection = GameObject.Find("Flavour").GetComponent<tk2dSprite>().Collection;
            newobj.GetComponent<tk2dSprite>().SetSprite("fruit" + temp);
            newobj.GetComponent<tk2dSprite>().SortingOrder = 17;
            newobj.transform.localPosition = new Vector3(0.07f, 2.71f, 10);
            newobj.AddComponent<Drag>();
            newobj.transform.tag = "custom";
            GameManager.Instance.Arrcount = count;
        }

        if (dialgueCategory == "toppings")
        {
            GameObject newobj = new GameObject("custom" + (count++));
            newobj.transform.parent = GameObject.Find("CupCover").transform;
            newobj.AddComponent<tk2dSprite>();
            newobj.GetComponent<tk2dSprite>().Collection = GameObject.Find("Flavour").GetComponent<tk2dSprite>().Collection;
            newobj.GetComponent<tk2dSprite>().SetSprite("toppings" + temp);
            newobj.GetComponent<tk2dSprite>().SortingOrder = 17;
            newobj.transform.localPosition = new Vector3(-0.1472752f, 1.974844f, 10);
            newobj.AddComponent<Drag>();
            newobj.transform.tag = "custom";
            GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
            GameManager.Instance.Arrcount = count;
        }
        // Pausing before the move-out stops any running slide-in tween from btnSelection, which
        // btnSelection resumes the next time that dialogue opens.
        for (int j = 0; j < dialgues.Length; j++)
        {
            iTween.Pause(dialgues[j]);
            iTween.MoveTo(dialgues[j], iTween.Hash("y", 9.49f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        }
    }
    private void changeShapes()
    {
        // Children 1 to 6 are updated and child 0 is skipped; with sauceTypes "circle" child 3
        // gets sprite "circlesauce (3)".
        for (int i = 1; i <= 6; i++)
        {
            GameObject.Find("sauceDialgue").transform.GetChild(i).GetComponent<tk2dSprite>().SetSprite(sauceTypes + "sauce (" + i + ")");
        }
    }

    /// <summary>
    /// Closes any open dialogue without picking an item: the navigation bar comes back and the
    /// dialogues are snapped to (-0.88, 9.49, 0) and deactivated.
    /// </summary>
    public void crossBtn()
    {
        thisAudio.Play();
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("prev").GetComponent<tk2dButton>().enabled = true;
        iTween.MoveTo(GameObject.Find("ScrollBar"), iTween.Hash("y", -1.378152f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("y", 3.56f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        iTween.MoveTo(GameObject.Find("prev"), iTween.Hash("y", 3.52f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        // Setting the flag re-arms sticker placement in Update with the last picked temp and
        // category.
        isDialogueDisable = true;
        // StopAllCoroutines also ends the particleSys spark loop and any changeOpacity loop that
        // is running.
        StopAllCoroutines();
        for (int j = 0; j < dialgues.Length; j++)
        {
            dialgues[j].transform.localPosition = new Vector3(-0.88f, 9.49f, 0);
            dialgues[j].SetActive(false);
        }

    }

    /// <summary>
    /// Pulses each child except index 0 of every non-null dialogue, one child at a time: scale up
    /// by 0.1, wait 0.2 s, scale back, wait 0.2 s, so about 0.4 s per child.
    /// </summary>
    IEnumerator scaleUpEffect()
    {
        for (int i = 0; i < dialgues.Length; i++)
        {
            if (dialgues[i] != null)
            {
                for (int j = 0; j < dialgues[i].transform.childCount; j++)
                {
                    float x = dialgues[i].transform.GetChild(j).localScale.x;
                    float y = dialgues[i].transform.GetChild(j).localScale.y;
                    if (j != 0)
                    {
                        iTween.ScaleTo(dialgues[i].transform.GetChild(j).gameObject, iTween.Hash("x", x + 0.1f, "y", y + 0.1f, "easeType", iTween.EaseType.easeInBounce, "time", 0.1f));
                        yield return new WaitForSeconds(0.2F);
                        iTween.ScaleTo(dialgues[i].transform.GetChild(j).gameObject, iTween.Hash("x", x, "y", y, "easeType", iTween.EaseType.easeInBounce, "time", 0.1f));
                        yield return new WaitForSeconds(0.2F);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Waits one second, then gives Cupcake a BoxCollider with a fixed center and size so raycasts
    /// can hit it.
    /// </summary>
    IEnumerator addcol()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("Cupcake").AddComponent<BoxCollider>();
        GameObject.Find("Cupcake").GetComponent<BoxCollider>().center = new Vector3(0.23f, 1.17f, 10);
        GameObject.Find("Cupcake").GetComponent<BoxCollider>().size = new Vector3(5.77f, 4, 0);

    }
    /// <summary>
    /// Starts the pan sequence: navigation is disabled and the pan rises to local y -1.43, whose
    /// completion calls reversePanEfect.
    /// </summary>
    private void bakingScene()
    {
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("prev").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("next").GetComponent<MeshRenderer>().enabled = false;
        iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -1.43f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1f,"onComplete","reversePanEfect","oncompletetarget",gameObject));
    }

    /// <summary>
    /// Called at the end of each pan rise. Before baking starts it parents the pizza to the pan and
    /// lowers both; once baking has started it detaches the pizza, starts the shape change and
    /// lowers the pan with takeBack as the callback. placeonTable is started in both cases.
    /// </summary>
    void reversePanEfect()
    {
        if (!pizzaBakingStarted)
        {
            // With countBaking at 0 or 1 the pizza rides the pan; at higher values the pan is left
            // where it is.
            if (countBaking <= 1)
            {
                GameObject.Find("Pizza").transform.parent = GameObject.Find("pan").transform;
                iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -9.845722f, "time", 0.5f, "easeType", "linear", "onComplete", "", "oncompletetarget", gameObject));
            }
        }
        else
        {
            GameObject.Find("Pizza").transform.parent = null;
            StartCoroutine(changePizzaShape());
            iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -9.845722f, "time", 0.5f, "easeType", "linear", "onComplete", "takeBack", "oncompletetarget", gameObject));
        }
        StartCoroutine(placeonTable());

    }
    /// <summary>
    /// Runs only before baking starts: after 2 seconds it shows the baking background, starts the
    /// stove sound and marks baking as started. On the first pass (countBaking 0) it raises the pan
    /// again to trigger reversePanEfect; when countBaking is 1 it closes the baking view, shows the
    /// side-order button and raises the pan to -3.19.
    /// </summary>
    IEnumerator placeonTable()
    {
        if (!pizzaBakingStarted)
        {
            Debug.Log("count baking"+countBaking);
            yield return new WaitForSeconds(2f);
            bakingBg.SetActive(true);
            GameObject.Find("stovesound").GetComponent<AudioSource>().Play();
            pizzaBakingStarted = true;
            if(countBaking==1)
            {
                bakingBg.SetActive(false);
                sideorderBtn.SetActive(true);
                GameObject.Find("stovesound").GetComponent<AudioSource>().Stop();
                GameObject.Find("prev").GetComponent<tk2dButton>().enabled = true;
                iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -3.19f,"islocal",true, "easeType", iTween.EaseType.linear, "time", 1f, "onComplete", "reversePanEfect", "oncompletetarget", gameObject));
                // Only when sauceTypes holds "heart" is the pizza moved to y -2.32 and z 30, one
                // second after the pan starts rising.
                if (sauceTypes == "heart")
                {
                    yield return new WaitForSeconds(1f);
                    GameObject.Find("Pizza").transform.position = new Vector3(GameObject.Find("Pizza").transform.position.x,-2.32f,30);
                }
            }
            else
            {
                iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -1.43f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1f, "onComplete", "reversePanEfect", "oncompletetarget", gameObject));
            }
        }
    }
    /// <summary>
    /// When countBaking is still 0, waits 5 seconds, clears pizzaBakingStarted so the next
    /// reversePanEfect carries the pizza again, raises the pan and sets countBaking to 1; once it
    /// is 1 nothing happens.
    /// </summary>
    IEnumerator takeBack()
    {

        if (countBaking <1)
        {
            yield return new WaitForSeconds(5f);
            pizzaBakingStarted = false;
            iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -1.43f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1f, "onComplete", "reversePanEfect", "oncompletetarget", gameObject));
            countBaking += 1;
        }

    }
    /// <summary>
    /// After 0.5 s, if isCheese is set, clears it, waits 0.7 s and turns every "cheese"-tagged
    /// object into the melted sprite, growing it from scale 0 to 1 over 2 s at sorting order 15.
    /// The fade loop starts either way.
    /// </summary>
    IEnumerator changePizzaShape()
    {
        yield return new WaitForSeconds(0.5f);
        if (isCheese) {
			isCheese = false;
			yield return new WaitForSeconds (0.7f);
			GameObject[] cheeses = GameObject.FindGameObjectsWithTag ("cheese");
			foreach (GameObject cheese in cheeses) {
				cheese.transform.localScale = new Vector3 (0, 0, 0);
				cheese.GetComponent<tk2dSprite>().Collection = GameObject.Find ("PizzaCheese").GetComponent<tk2dSprite> ().Collection;
				cheese.GetComponent<tk2dSprite>().SetSprite ("meltedcheese_03");
				iTween.ScaleTo (cheese, iTween.Hash ("x", 1f, "y", 1f, "z", 1f, "easeType", iTween.EaseType.linear, "time", 2f));
				cheese.GetComponent<tk2dSprite>().SortingOrder = 15;
			}
		}
        StartCoroutine(changeOpacity(0.01f));

    }

    /// <summary>
    /// Each pass adds value to inc, waits 0.4 s, applies the baked background and a PizzaShape
    /// sprite named "shape" + tempShape + "1" (tempShape 1 gives "shape11"), and sets alpha to inc.
    /// It then restarts itself with 0.1, so inc goes 0.51, 0.61, 0.71 and keeps rising until
    /// coroutines are stopped.
    /// </summary>
    IEnumerator changeOpacity(float value)
    {
        inc += value;
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("Mainbg").GetComponent<tk2dSprite>().Collection = GameObject.Find("bakePizza").GetComponent<tk2dSprite>().Collection;
        GameObject.Find("PizzaShape").GetComponent<tk2dSprite>().Collection = GameObject.Find("bakePizza").GetComponent<tk2dSprite>().Collection;
        GameObject.Find("PizzaShape").GetComponent<tk2dSprite>().SetSprite("shape"+tempShape+"1");
        GameObject.Find("Mainbg").GetComponent<tk2dSprite>().SetSprite("bg");
        GameObject.Find("PizzaShape").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f,inc);
        StartCoroutine(changeOpacity(0.1f));
    }

    public void replayBtnPressed()
    {
        // Sets Arrcount back to 8, the value Start uses, before loading scene index 0; the level
        // load finishes later, so the ad call below still runs.
        GameManager.Instance.Arrcount = 8;
        Application.LoadLevel(0);
        adsManager.Instance.showAppLovin();
    }
    
    public void eatBtn()
    {
        // Hides the eat button and allows Update to place bite masks.
        GameObject.Find("eat").SetActive(false);
        startEating = true;
    }

    public void screenshotBtnPressed()
    {
        thisAudio.Play();
        // CreateDirectory leaves an existing folder as it is and returns its info, so the number
        // of files already there is the next index: with 3 files the new image is "pic3.png".
        picCount = Directory.CreateDirectory(Application.persistentDataPath + "/" + folder).GetFiles().Length;
        Application.CaptureScreenshot(folder + "/pic" + picCount + ".png");
        // imageStr is the absolute path that Update polls to know when the capture has been
        // written.
        imageStr = Application.persistentDataPath + "/" + folder + "/pic" + picCount + ".png";
        LevelSelection.StartActivityIndicator();
        isCaptureStarted = true;
    }

    private void emitSpark()
    {
        // The upper bound is exclusive, so one of children 0, 1 or 2 of "Sparking" plays.
        int i = Random.Range(0, 3);
        GameObject.Find("Sparking").transform.GetChild(i).GetComponent<ParticleSystem>().Play();
    }
    IEnumerator particleSys()
    {
        emitSpark();
        yield return new WaitForSeconds(2f);
        StartCoroutine(particleSys());
    }
}
