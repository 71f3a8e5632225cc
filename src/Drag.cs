/*
 * Makes its object draggable with the mouse and advances cooking steps while particular named
 * objects are dragged over their targets. OnMouseDown records the start position in this component
 * and in GameManager, raises the sorting order and pauses iTween. OnMouseDrag then moves the
 * object every frame and, depending on which named object this is, calls one mixing routine.
 * OnMouseUp snaps the object back and restores its order. The mixing routines share the float
 * value: they add the increment on each call and switch sprites or alpha as it crosses fixed
 * ranges, while boolean latches keep some completion steps from repeating.
 */
using UnityEngine;

/// <summary>
/// Unity adds a BoxCollider if this component is added without one; the mouse callbacks only fire
/// on objects with a collider, and several methods read BoxCollider bounds.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour {
    /// <summary>
    /// Each event is null when nothing subscribed, hence the null checks before raising it.
    /// </summary>
    public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
    /// <summary>
    /// Position at press time, restored on release unless GameManager.Instance.Arrcount is 8.
    /// </summary>
    private Vector3 initialPos;
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the cursor at press, added back during drag so the
	/// object keeps its grab point instead of jumping its pivot onto the cursor.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Completion latch shared by startMixingFunc1, startMixingFunc2 and startMixingFunc3, so once
	/// one of them completes on this instance the others' completion branches no longer run.
	/// </summary>
	private bool isTool;
	private bool isMashroomtool;
	private bool isWhisker;
	private bool isBowlDone;
	/// <summary>
	/// Completion latch shared by startMixingFunc11 and startMixing.
	/// </summary>
	private bool isBlenderDone;
	private int initialSortingOrder;

	private bool isMain;
	/// <summary>
	/// Progress counter for whichever routine this object drives; it starts at 0 and every call
	/// here passes 0.01, once per drag frame, so about 100 qualifying frames bring it to 1.
	/// </summary>
	private float value;
	void OnMouseDown() {
        initialPos.x = this.transform.position.x;
		initialPos.y = this.transform.position.y;
        initialPos.z = this.transform.position.z;

		GameManager.Instance.objInitialpos.x = this.transform.position.x;
		GameManager.Instance.objInitialpos.y = this.transform.position.y;
		GameManager.Instance.objInitialpos.z = this.transform.position.z;

		// Uses the same screenPoint.z depth as OnMouseDrag, so adding this offset to later cursor
		// positions reproduces the grab point.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        // Saved before the order is forced to 250 below, so OnMouseUp can put it back; meanwhile
        // the dragged object draws above the scene items.
        initialSortingOrder = this.gameObject.GetComponent<MeshRenderer>().sortingOrder;
		if (GameManager.Instance.Arrcount == 5)
		{
			if(this.gameObject == GameObject.Find("Tool2"))
			{
				GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = true;
			}
		}

		this.gameObject.GetComponent<MeshRenderer>().sortingOrder = 250;

		if(this.gameObject == GameObject.Find("shapeInHand"))
		{
			GameObject.Find("PointerBake").GetComponent<MeshRenderer>().enabled = true;

		}
        // Pauses this object's tweens, such as a looping scale pulse, so they do not fight the
        // drag; OnMouseUp resumes them.
        iTween.Pause(this.gameObject);
	}

	void Update () 
		{
		}
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		this.transform.position = curPosition;

        Debug.Log("inside draggg");
        // Item888 is confined to a strip with x from 10 to 12.6 and y fixed at -1; because
        // curPosition itself is clamped, the else branch below reassigns the clamped value, not
        // the raw one.
        if (this.gameObject == GameObject.Find("Item888"))
        {
			curPosition.x = Mathf.Clamp( curPosition.x,10,12.6f);
			curPosition.y =Mathf.Clamp( curPosition.y,-1,-1);
			this.transform.position = curPosition;
			startMixing(GameObject.Find("bowlItem7"),0.01f);
        }

		// Only the object named Tool kneads, and only while its collider overlaps Dough1; every
		// other object, Item888 included, takes the else branch.
		if(this.gameObject == GameObject.Find("Tool"))
		{
			if(GameObject.Find("Tool").GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("Dough1").GetComponent<BoxCollider>().bounds))
			{
				doughMaking(GameObject.Find("Dough1"),0.01f);
				Debug.Log("inside 5");
			}
		}
		else
		{
			this.transform.position = curPosition;
			Debug.Log("inside 6");
		}
		// Each ingredient advances its own bowl layer only while its collider overlaps the bowl;
		// moving away stops progress but value is kept for the next overlap.
		if(this.gameObject == GameObject.Find("Item33") && GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("bowl").GetComponent<BoxCollider>().bounds))
			startMixingFunc1(GameObject.Find("bowlItem2"),0.01f);
		if(this.gameObject == GameObject.Find("Item33 (1)") && GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("bowl").GetComponent<BoxCollider>().bounds))
			startMixingFunc2(GameObject.Find("bowlItem7"),0.01f);
		if(this.gameObject == GameObject.Find("Item71") && GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("bowl").GetComponent<BoxCollider>().bounds))
			startMixingFunc11(GameObject.Find("bowlItem8"),0.01f);
		if(this.gameObject == GameObject.Find("Item33 (2)") && GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("bowl").GetComponent<BoxCollider>().bounds))
			startMixingFunc3(GameObject.Find("bowlItem10"),0.01f);
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        // At Arrcount 8 the object stays where it was dropped; at every other count it returns to
        // its press position.
        if (GameManager.Instance.Arrcount != 8)
        {
                this.transform.position = new Vector3(initialPos.x, initialPos.y, initialPos.z);
        }
        iTween.Resume(this.gameObject);
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        if (GameManager.Instance.Arrcount == 5)
        {
        	if(this.gameObject == GameObject.Find("Tool2"))
			{
				GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = false;
			}
        }
        this.gameObject.GetComponent<MeshRenderer>().sortingOrder = initialSortingOrder;
        
        if(GameManager.Instance.Arrcount == 2)
        {
        		// Runs after the reset and order restore above, so Item411 ends at this local
        		// position and order 2 instead.
        		if (this.gameObject == GameObject.Find("Item411"))
        		{
        			GameObject.Find("Item411").transform.localPosition =  new Vector3(-0.65f, 0.9962176f, 0.0f);
        			GameObject.Find("Item411").GetComponent<MeshRenderer>().sortingOrder = 2;
        		}	
		}
		if(this.gameObject == GameObject.Find("shapeInHand"))
		{
			GameObject.Find("PointerBake").GetComponent<MeshRenderer>().enabled = false;
		}
    }
    /// <summary>
    /// Fades obj in by using value as its alpha, and swaps its sprite while value is between 0.5
    /// and 1.1; with 0.01 steps that starts around the 51st call. In that window bowlItem0 through
    /// bowlItem5 are hidden on every call, the loop bound being inclusive. Past 1.7 the first call
    /// moves Item33 (1) aside and sends updatet to Scene1; isTool blocks repeats.
    /// </summary>
    void startMixingFunc2(GameObject obj, float inc)
    {
		if(value <=1.7)
		{
			value +=inc;
			obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,value);
			if(value < 1.1 && value > 0.5)
			{
				for(int i=0;i<=5;i++)
				{
					GameObject.Find("bowlItem" + i).GetComponent<MeshRenderer>().enabled = false;
				}
				obj.GetComponent<tk2dSprite>().SetSprite("cooking (6)");
			}
		}
		else
		{
			if(!isTool)
			{
				Debug.Log("inside spoon");
				isTool = true;
				iTween.MoveTo(GameObject.Find("Item33 (1)"), iTween.Hash("x",-4.98f,"islocal",true));
				GameObject.Find("Scene1").SendMessage("updatet");	
			}
		}
    }
	/// <summary>
	/// Same fade and 0.5 to 1.1 sprite window as startMixingFunc2 with another sprite and tool; its
	/// completion is latched by isBlenderDone rather than isTool.
	/// </summary>
	void startMixingFunc11(GameObject obj, float inc)
	{
		if(value <=1.7)
		{
			value +=inc;
			obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,value);
			if(value < 1.1 && value > 0.5)
			{
				for(int i=0;i<=5;i++)
				{
					GameObject.Find("bowlItem" + i).GetComponent<MeshRenderer>().enabled = false;
				}
				obj.GetComponent<tk2dSprite>().SetSprite("cooking (7)");
			}
		}	
		else
		{
			if(!isBlenderDone)
			{
				Debug.Log("inside spoon");
				isBlenderDone = true;
				iTween.MoveTo(GameObject.Find("Item71"), iTween.Hash("x",-3.55f,"islocal",true));
				GameObject.Find("Scene1").SendMessage("updatet");	
			}
		}
	}
	/// <summary>
	/// Two stages without an alpha fade: between 0.5 and 1.1 it hides bowlItem8 and bowlItem9 and
	/// shows one sprite, between 1.6 and 2.5 a second sprite, and values from 1.1 to 1.6 change
	/// nothing. Past 2.5 the tool moves away and the on button and tools panel go off once, while
	/// the next button is re-enabled on every later call because those two lines sit outside the
	/// isTool check.
	/// </summary>
	void startMixingFunc3(GameObject obj, float inc)
	{
		if(value <= 2.5f)
		{
			value +=inc;
			if(value < 1.1 && value > 0.5)
			{
				GameObject.Find("bowlItem9").GetComponent<MeshRenderer>().enabled = false;
				GameObject.Find("bowlItem8").GetComponent<MeshRenderer>().enabled = false;
				obj.GetComponent<tk2dSprite>().SetSprite("cooking (9)");
			}
			if(value < 2.5 && value > 1.6)
			{
				obj.GetComponent<tk2dSprite>().SetSprite("cooking (10)");
			}
		}
		else
		{	
			if(!isTool)
			{
				Debug.Log("inside spoon");
				isTool = true;
				iTween.MoveTo(GameObject.Find("Item33 (2)"), iTween.Hash("x",-4.98f,"islocal",true));
				GameObject.Find("onBtn").GetComponent<tk2dButton>().enabled = false;
				GameObject.Find("toolsBG").SetActive(false);
				GameObject.Find("ButtonsText").transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
				GameObject.Find("ButtonsText").transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
			}
			GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
		}
	}
    /// <summary>
    /// The sprite swap window is narrow, 0.9 to 1, so with 0.01 steps it is hit on only about ten
    /// calls; the 2.5 limit lets the alpha keep climbing after the swap.
    /// </summary>
    void startMixingFunc1(GameObject obj, float inc)
    {
		if(value <= 2.5f)
		{
			value +=inc;
			obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,value);
			if(value < 1 && value > 0.9)
			{
				obj.GetComponent<tk2dSprite>().SetSprite("cooking (1)");
			}
		}
		else
		{	
			if(!isTool)
			{
				isTool = true;
				iTween.MoveTo(GameObject.Find("Item33"), iTween.Hash("x",-4.98f,"islocal",true));
				GameObject.Find("Scene1").SendMessage("updatet");	
			}
		}
    }

	/// <summary>
	/// Uses stepped alphas rather than value: 0.4 above 0.2, 0.7 above 1, full above 1.5 up to 1.9,
	/// and exact boundaries such as 1 or 1.5 fall in no range. Past 2 it starts a chain: the bowl
	/// slides to x 7.58 over 2 seconds, then changeTexturenComeBack runs, then enableBurner.
	/// </summary>
	void startMixingFunc4(GameObject obj, float inc)
	{
		if(value <= 2f)
		{
			value +=inc;
			if(value < 1 && value > 0.2)
			{
				obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.4f);
				obj.GetComponent<tk2dSprite>().SetSprite("cook2_03");
			}

			if(value < 1.5 && value > 1)
			{
				obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.7f);
			}

			if(value < 1.9 && value > 1.5)
			{
				obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			}
		}
		else
		{
			if(!isMashroomtool  )
			{
				isMashroomtool = true;
				GameObject.Find("burnerOn").GetComponent<MeshRenderer>().enabled = false ;
				// iTween calls the onComplete method by name on oncompletetarget, so renaming
				// changeTexturenComeBack would silently break the chain.
				iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",7.58f,"islocal",true,"time",2f,"easeType","linear","onComplete","changeTexturenComeBack","oncompletetarget",gameObject));
				GameObject.Find("Item16").GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}
	/// <summary>
	/// Runs when the bowl reaches x 7.58; hides bowlItem3 and brings the bowl back over another 2
	/// seconds, after which enableBurner runs.
	/// </summary>
	void changeTexturenComeBack()
	{
		GameObject.Find("bowlItem3").GetComponent<MeshRenderer>().enabled = false ;
		iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",1.376944f,"islocal",true,"time",2f,"easeType","linear","onComplete","enableBurner","oncompletetarget",gameObject));
	}
	/// <summary>
	/// Last step of the chain: turns the burner back on, slides three objects into place and tells
	/// Scene1 to continue through updateNext.
	/// </summary>
	void enableBurner()
	{
			GameObject.Find("burnerOn").GetComponent<MeshRenderer>().enabled = true ;
			iTween.MoveTo(GameObject.Find("Bg2 (2)"),iTween.Hash("x",4.650667f,"islocal",true,"time",2f,"easeType","linear","onComplete","","oncompletetarget",gameObject));
			iTween.MoveTo(GameObject.Find("Item7"),iTween.Hash("x",-1.097042f,"islocal",true,"time",2f,"easeType","linear","onComplete","","oncompletetarget",gameObject));
			iTween.MoveTo(GameObject.Find("Item8"),iTween.Hash("x",2.566892f,"islocal",true,"time",2f,"easeType","linear","onComplete","","oncompletetarget",gameObject));
			GameObject.Find("Scene1").SendMessage("updateNext");
	}

	/// <summary>
	/// Same stepped alpha as startMixingFunc4, and its first range also shows obj and makes
	/// bowlItem7 fully transparent. Past 2 it hides Item91, slides Item10 and Item11, and a 0.1
	/// second move of Bg2 (2) triggers enableNextTools by name.
	/// </summary>
	void startMixingFunc5(GameObject obj, float inc)
	{
		if(value <= 2f)
		{
			value +=inc;
			if(value < 1 && value > 0.2)
			{
				obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.4f);
				obj.GetComponent<tk2dSprite>().SetSprite("cook3_03");
				obj.GetComponent<MeshRenderer>().enabled = true;
				GameObject.Find("bowlItem7").GetComponent<tk2dSprite>().color = new Color(1,1,1,0f);
			}
			if(value < 1.5 && value > 1)
			{
				obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.7f);
			}

			if(value < 1.9 && value > 1.5)
			{

				obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			}
		}
		else
		{
			if(!isWhisker)
			{
				isWhisker = true;
				GameObject.Find("Item91").GetComponent<MeshRenderer>().enabled = false ;
				iTween.MoveTo(GameObject.Find("Item10"),iTween.Hash("x",-1.158278f,"islocal",true,"time",2f,"easeType","linear","onComplete","","oncompletetarget",gameObject));
				iTween.MoveTo(GameObject.Find("Item11"),iTween.Hash("x",0.09723854f,"islocal",true,"time",2f,"easeType","linear","onComplete","","oncompletetarget",gameObject));
				iTween.MoveTo(GameObject.Find("Bg2 (2)"),iTween.Hash("x",-4.650667f,"islocal",true,"time",0.1f,"easeType","linear","onComplete","enableNextTools","oncompletetarget",gameObject));
			}
		}
	}
	/// <summary>
	/// Same stepped alpha; on completion, latched once by isBowlDone, it disables the on button,
	/// swaps which ButtonsText child is visible, shows next and lifts bowlItem7 to sorting order
	/// 100.
	/// </summary>
	void startMixingFunc6(GameObject obj, float inc)
	{
		if(value <= 2f)
		{
			value +=inc;
			if(value < 1 && value > 0.2)
			{
				obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.4f);
				obj.GetComponent<tk2dSprite>().SetSprite("cookfinal_03");
			}
			if(value < 1.5 && value > 1)
			{
				obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.7f);
			}
			
			if(value < 1.9 && value > 1.5)
			{
				
				obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			}
		}
		else
		{
			if(!isBowlDone)
			{
				isBowlDone = true;
				GameObject.Find("onBtn").GetComponent<tk2dButton>().enabled = false;
				GameObject.Find("ButtonsText").transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
				GameObject.Find("ButtonsText").transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
				GameObject.Find("Item133").GetComponent<MeshRenderer>().enabled = false;
				GameObject.Find("Item12bg").GetComponent<MeshRenderer>().enabled = false;
				GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
				GameObject.Find("bowlItem7").GetComponent<MeshRenderer>().sortingOrder = 100;
			}
		}
	}
	/// <summary>
	/// Called by iTween by name when startMixingFunc5's background move ends.
	/// </summary>
	void enableNextTools()
	{
		GameObject.Find("Scene1").SendMessage("updateNext");
	}
	/// <summary>
	/// Three sprite windows, 0.9 to 1.5, 1.7 to 2 and 2.7 to 3, step Dough1 through its stages as
	/// value climbs to 3.1, about 310 overlapping drag frames. With no latch, the completion branch
	/// hides the tool, shows next and plays the first Sparks child's particle system again on every
	/// further drag frame.
	/// </summary>
	void doughMaking(GameObject obj,float inc)
	{
		if(value <= 3.1f)
		{
			value +=inc;
			Debug.Log("value" + value);
			obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,value);
			if(value < 1.5 && value > 0.9)
			{
				obj.GetComponent<tk2dSprite>().SetSprite("dough2_sc2_02");
			}
			else if(value < 2 && value > 1.7)
			{
				obj.GetComponent<tk2dSprite>().SetSprite("dough3_sc2_02");
			}
			else if(value < 3 && value > 2.7)
			{
				obj.GetComponent<tk2dSprite>().SetSprite("dough4_03");

			}
		}
		else
		{
			GameObject.Find("Tool").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
			GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("Sparks").transform.GetChild(0).GetComponent<ParticleSystem>().Play();

		}
	}
	/// <summary>
	/// From 1.8 on, every call sets the mixed sprite and hides bowlItem6. Past 2.5, each call hides
	/// Item888, shows next and tweens the bowl to its rest spot, but emitSpark reaches Scene1 only
	/// the first time.
	/// </summary>
	void startMixing(GameObject obj,float inc)
	{

		if(value <=2.5)
		{
			value +=inc;
			obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,value);
			if(value >= 1.8)
			{
				obj.GetComponent<tk2dSprite>().SetSprite("doughafter_sc1_03");
				GameObject.Find("bowlItem6").GetComponent<MeshRenderer>().enabled = false;
			}
		}
		else
		{
			GameObject.Find("Item888").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
			GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;


			iTween.MoveTo(GameObject.Find("bowl"), iTween.Hash("x",0.8957767f,"y",-1.1f,"islocal",true));
			if(!isBlenderDone)
			{
				isBlenderDone = true;
				GameObject.Find("Scene1").SendMessage("emitSpark");
			}
		}
	}

}
