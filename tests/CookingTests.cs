/*
 * Drives the stove scenes and the Drag component through the Scene helpers. Each test builds
 * objects by name and attaches the script under test, then advances the engine clock and sends
 * mouse events. It checks sprites, positions, visibility and which item carries a Drag at each
 * moment. A Drag on an item is how these tests see which item may be picked up next, so the drop
 * order the tests follow is the order the scripts hand that component out. Positions are compared
 * to a few decimals, so timings that fall between tween steps still match.
 */
using UnityEngine;
using Xunit;

// the scenes on the stove: StepTwo (soup) and ChickenStepTwo (chicken soup)
public class CookingTests : Scene
{
	/// <summary>
	/// The drop target; the first test also checks its x after the burner starts, so it moves as
	/// part of the scene.
	/// </summary>
	GameObject bowl;
	GameObject[] items;

	// the stove, the bowl off to the left and the items in a row above it
	void Build(int count)
	{
		// The flavour is set before any script is added, so it is in place when the script first
		// runs on Engine.Frame.
		GameManager.Instance.selectedFlavour = 1;
		// Things puts each named object at y -30, below the view, so it can be found by name
		// without lying under the mouse paths.
		Things("next", "offBtn", "onBtn", "burnerOn", "saltParticle", "pepperParticle", "peaSpark", "corn", "mashroom",
			"Bg1", "Bg2", "Bg2 (1)", "Bg2 (3)", "Item71", "Item33 (2)", "Item3 (2)", "Item3 (3)", "Item3 (4)", "potLid", "clock", "needle");
		Thing("Game");
		GameObject text = Make("ButtonsText");
		// Both prompt texts hang under one ButtonsText object, and the tests tell them apart only
		// by their renderers.
		Thing("text0", 0f, -30f, text);
		Thing("text1", 0f, -30f, text);
		bowl = Thing("bowl", -3f, -2f, collider: true);
		// The loop runs to count inclusive, so Build(11) makes bowlItem0 to bowlItem11, one more
		// layer than there are items.
		for (int i = 0; i <= count; i++) Thing("bowlItem" + i, -3f, -2f);
		items = new GameObject[count];
		// Items sit in a row at y 3, 1.2 apart from x -6, so Item0 is at -6 and Item2 at -3.6;
		// each gets a collider so the mouse can grab it.
		for (int i = 0; i < count; i++) items[i] = Thing("Item" + i, -6f + 1.2f * i, 3f, collider: true);
	}

	[Fact]
	public void SoupStartsAtTheSwitchAndTakesItemsInTurn()
	{
		Build(11);
		// The stirring checks below rely on this third item being named Item33.
		items[2].name = "Item33";
		StepTwo soup = Thing("Scene1").AddComponent<StepTwo>();
		soup.items = items;
		Engine.Frame();
		Assert.False(Shows("next"));
		Assert.True(Shows("text0"));
		// Before the switch, the off button is disabled and next is hidden.
		Assert.False(GameObject.Find("offBtn").GetComponent<tk2dButton>().enabled);

		soup.OvenSwitch();
		Assert.True(Shows("burnerOn"));
		Assert.True(Shows("text1"));
		Assert.False(Shows("text0"));
		// No item has a Drag until between 1.9 and 2.1 s after the switch, and by then the bowl
		// has slid to its cooking place.
		Engine.Run(1.9f);
		Assert.False(HasDrag(items[0]));
		Engine.Run(0.2f);
		Assert.Equal(1.376944f, bowl.transform.localPosition.x, 3);
		Assert.True(HasDrag(items[0]));

		DragOnto(items[0], bowl);
		Engine.Frame();
		// One frame after the drop, the first bowl layer plays its clip and the item is gone; only
		// then does the next item get its Drag.
		Assert.Equal("butterAnimation", GameObject.Find("bowlItem0").GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Assert.False(items[0].activeSelf);
		Assert.True(HasDrag(items[1]));
		DragOnto(items[1], bowl);
		Engine.Run(1.1f);

		// the stirring tool works while it touches the bowl, then goes away and the next item comes
		Assert.Equal(-0.22f, items[2].transform.localPosition.x, 3);
		// A 3 s hold over the bowl changes the layer's sprite while the next item still has no
		// Drag; a further 1.5 s hold ends the tool's part.
		DragOnto(items[2], bowl, 3f);
		Assert.Equal("cooking (1)", Sprite("bowlItem2"));
		Assert.False(HasDrag(items[3]));
		DragOnto(items[2], bowl, 1.5f);
		Engine.Frame();
		Assert.False(items[2].activeSelf);
		Assert.True(HasDrag(items[3]));

		// the salt hides what is in the bowl so far
		DragOnto(items[3], bowl);
		// A short run lets the salt's drop settle before the next item is dragged.
		Engine.Run(0.1f);
		DragOnto(items[4], bowl);
		Assert.False(Shows("bowlItem0"));
		Assert.False(Shows("bowlItem1"));
		Assert.False(Shows("bowlItem2"));
		NoErrors();
	}

	[Fact]
	public void PeasDropFromThePodOneByOneThenTheSpoonStirs()
	{
		Build(11);
		items[2].name = "Item33";
		// GameObject.Find returns items[3], which Build named Item3, so the six peas become
		// children of that item.
		GameObject pod = GameObject.Find("Item3");
		for (int i = 0; i < 6; i++) Thing("pea" + i, 0f, 0f, pod);
		StepTwo soup = Thing("Scene1").AddComponent<StepTwo>();
		soup.items = items;
		Engine.Frame();
		soup.OvenSwitch();
		Engine.Run(2.1f);
		DragOnto(items[0], bowl);
		Engine.Frame();
		// Called directly rather than through a drag, it disables the last pea's button at once.
		soup.peaFunc();
		Assert.False(pod.transform.GetChild(5).GetComponent<tk2dButton>().enabled);
		Engine.Run(0.7f);
		// At 0.7 s the first pea has faded to alpha 0 and dropped to y -2 while the second is
		// still opaque, so the peas fall one at a time.
		Assert.Equal(0f, pod.transform.GetChild(0).GetComponent<tk2dSprite>().color.a);
		Assert.Equal(-2f, pod.transform.GetChild(0).localPosition.y, 3);
		Assert.Equal(1f, pod.transform.GetChild(1).GetComponent<tk2dSprite>().color.a);
		Engine.Run(3.5f);
		Assert.Equal(0f, pod.transform.GetChild(5).GetComponent<tk2dSprite>().color.a);
		Assert.Equal("peainbowl1_03", Sprite("bowlItem1"));
		Engine.Run(1.5f);
		// Once all six peas are down, the pod moves off and the second pod, Item3 (2), has moved
		// from x 0.
		Assert.Equal(6.95f, pod.transform.localPosition.x, 3);
		Assert.Equal(0.744503f, GameObject.Find("Item3 (2)").transform.localPosition.x, 3);

		// the pod's step is over: the first spoon stirs and is not taken in
		Assert.Equal(-0.22f, items[2].transform.localPosition.x, 3);
		DragOnto(items[2], bowl, 3f);
		Assert.Equal("cooking (1)", Sprite("bowlItem2"));
		// Unlike in the first test, this spoon keeps its Drag and stays active after the hold.
		Assert.True(items[2].activeSelf);
		Assert.True(HasDrag(items[2]));
		NoErrors();
	}

	// each pod drops its own six peas, in the soup, the chicken soup and the batter
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void EachPodDropsItsOwnSixPeas(int script)
	{
		Build(11);
		GameObject scene = Thing("Scene1");
		// Only the chosen script is added, so SendMessage below reaches that script's peaFunc
		// alone.
		if (script == 0) scene.AddComponent<StepTwo>().items = items;
		else if (script == 1) scene.AddComponent<ChickenStepTwo>().items = items;
		else scene.AddComponent<mashroomSteptwo>().items = items;
		// Item3 is items[3] again, and the second pod comes from Things.
		GameObject[] pods = { GameObject.Find("Item3"), GameObject.Find("Item3 (2)") };
		foreach (GameObject pod in pods) for (int i = 0; i < 6; i++) Thing("pea" + i, 0f, 0f, pod);
		Engine.Frame();
		for (int p = 1; p <= 2; p++) {
			// SendMessage calls peaFunc by name, which lets one loop drive three unrelated script
			// types.
			scene.SendMessage("peaFunc");
			Engine.Run(0.7f);
			Assert.Equal(0f, pods[p - 1].transform.GetChild(0).GetComponent<tk2dSprite>().color.a);
			// At 0.7 s the first pod has left bowlItem1 without a sprite, and the second still
			// shows the first pod's image, so a pod's image appears only after its peas are in.
			Assert.Equal(p == 1 ? null : "peainbowl1_03", Sprite("bowlItem1"));
			Engine.Run(4f);
			Assert.Equal("peainbowl" + p + "_03", Sprite("bowlItem1"));
		}
		NoErrors();
	}

	[Fact]
	public void ChickenSoupCooksTwiceUnderTheLidThenShowsNext()
	{
		// Build(10) makes ten items and bowlItem0 to bowlItem10.
		Build(10);
		ChickenStepTwo soup = Thing("Scene1").AddComponent<ChickenStepTwo>();
		soup.items = items;
		Engine.Frame();
		soup.OvenSwitch();
		Engine.Run(2.1f);
		// The first four items are taken with only 0.1 s between drops.
		for (int i = 0; i < 4; i++) {
			DragOnto(items[i], bowl);
			Engine.Run(0.1f);
		}
		DragOnto(items[4], bowl);
		// The fifth item is tilted while still held over the bowl.
		Assert.Equal(109.89f, items[4].transform.rotation.eulerAngles.z, 2);
		Engine.Run(2.6f);
		Assert.Equal(2.26f, items[5].transform.localPosition.x, 3);
		DragOnto(items[5], bowl);
		// The water item plays its own clip at once.
		Assert.Equal("waterAnimation", items[5].GetComponent<tk2dSpriteAnimator>().CurrentClip.name);

		// By 7 s the lid and the clock have come in, the bowl shows the first cooked image and
		// bowlItem0 has been destroyed, as Find returns null.
		Engine.Run(7f);
		Assert.Equal(-0.4977131f, GameObject.Find("potLid").transform.localPosition.x, 3);
		Assert.Equal(0.91f, GameObject.Find("clock").transform.localPosition.x, 3);
		Assert.Equal("cooked2_03", Sprite("bowlItem5"));
		Assert.Null(GameObject.Find("bowlItem0"));
		// After the first cooking the clock leaves and items[7] comes forward with a Drag;
		// items[6] is never dragged in this test.
		Engine.Run(10.5f);
		Assert.Equal(-5.91f, GameObject.Find("clock").transform.localPosition.x, 3);
		Assert.Equal(-1.11f, items[7].transform.localPosition.x, 3);
		Assert.True(HasDrag(items[7]));
		Assert.False(Shows("next"));

		DragOnto(items[7], bowl);
		Engine.Run(2.6f);
		DragOnto(items[8], bowl);
		Engine.Run(2.6f);
		DragOnto(items[9], bowl);
		Engine.Run(5f);
		Assert.Equal("finalcooked_03", Sprite("bowlItem5"));
		Assert.False(Shows("next"));
		// Next shows only once the second cooking ends, when the burner and the last bowl layer
		// also go off.
		Engine.Run(10f);
		Assert.True(Shows("next"));
		Assert.False(Shows("burnerOn"));
		Assert.False(Shows("bowlItem9"));
		soup.nextBtn();
		Engine.Frame();
		// In this scene the next button loads level 3.
		Assert.Equal(3, Application.loadedLevel);
		NoErrors();
	}
}

// Drag: the item follows the mouse and goes back on release, unless Arrcount is 8
public class DragTests : Scene
{
	[Fact]
	public void ItemFollowsTheMouseAndGoesBackUnlessArrcountIsEight()
	{
		// The item's start at (2, 2) is where it returns on release.
		GameObject item = Thing("Item1", 2f, 2f, collider: true);
		item.AddComponent<Drag>();
		GameManager.Instance.Arrcount = 2;
		Vector3 from = ToScreen(item.transform.position);
		// The press is 10 px right of the item's centre; at 100 px per unit that is a 0.1 unit
		// grab offset, which the drag keeps.
		Engine.MouseDown(from.x + 10f, from.y);
		Assert.Equal(250, item.GetComponent<MeshRenderer>().sortingOrder);
		// The mouse moves 200 px right and 100 px down from the press, so the item goes from (2,
		// 2) to (4, 1).
		Engine.MouseMove(from.x + 210f, from.y - 100f);
		Assert.Equal(4f, item.transform.position.x, 3);
		Assert.Equal(1f, item.transform.position.y, 3);
		Engine.MouseUp();
		Assert.Equal(2f, item.transform.position.x, 3);
		Assert.Equal(0, item.GetComponent<MeshRenderer>().sortingOrder);

		// With Arrcount 8 the item stays where it is dropped, here at (3, -1).
		GameManager.Instance.Arrcount = 8;
		DragOnto(item, Make("there", 3f, -1f));
		Assert.Equal(3f, item.transform.position.x, 3);
		Assert.Equal(-1f, item.transform.position.y, 3);
	}

	[Fact]
	public void PointersShowWhileTheMouldOrTheShapeIsHeld()
	{
		Thing("Pointer", 0f, -30f);
		Thing("PointerBake", 0f, -30f);
		GameObject mould = Thing("Tool2", 2f, 2f, collider: true);
		mould.AddComponent<Drag>();
		GameObject shape = Thing("shapeInHand", -2f, 2f, collider: true);
		shape.AddComponent<Drag>();
		GameManager.Instance.Arrcount = 5;
		Vector3 at = ToScreen(mould.transform.position);
		Engine.MouseDown(at.x, at.y);
		// Tool2 brings up Pointer and shapeInHand brings up PointerBake, each only while the mouse
		// is down.
		Assert.True(Shows("Pointer"));
		Engine.MouseUp();
		Assert.False(Shows("Pointer"));
		at = ToScreen(shape.transform.position);
		Engine.MouseDown(at.x, at.y);
		Assert.True(Shows("PointerBake"));
		Engine.MouseUp();
		Assert.False(Shows("PointerBake"));
	}

	[Fact]
	public void LastStirringToolCooksTheBowlAndShowsNext()
	{
		Things("bowlItem8", "bowlItem9", "bowlItem10", "onBtn", "toolsBG", "next");
		GameObject text = Make("ButtonsText");
		Thing("text0", 0f, -30f, text);
		Thing("text1", 0f, -30f, text);
		GameObject bowl = Thing("bowl", -3f, -2f, collider: true);
		// Next starts hidden so the test can see the tool turn it on.
		GameObject.Find("next").GetComponent<MeshRenderer>().enabled = false;
		GameObject tool = Thing("Item33 (2)", 2f, 2f, collider: true);
		tool.AddComponent<Drag>();
		GameManager.Instance.Arrcount = 2;
		// A 1 s hold away from the bowl leaves bowlItem10 without a sprite.
		DragOnto(tool, Make("away", 3f, 2f), 1f);
		Assert.Null(Sprite("bowlItem10"));

		// Two seconds over the bowl reach cooking (9) and hide bowlItem8; after release the tool
		// is back at x 2.
		DragOnto(tool, bowl, 2f);
		Assert.Equal("cooking (9)", Sprite("bowlItem10"));
		Assert.False(Shows("bowlItem8"));
		Assert.False(Shows("next"));
		Assert.Equal(2f, tool.transform.position.x, 3);
		// The longer hold reaches cooking (10), which ends the step: next shows and is enabled,
		// toolsBG is destroyed and the first prompt returns.
		DragOnto(tool, bowl, 2.2f);
		Assert.Equal("cooking (10)", Sprite("bowlItem10"));
		Assert.True(Shows("next"));
		Assert.True(GameObject.Find("next").GetComponent<tk2dButton>().enabled);
		Assert.Null(GameObject.Find("toolsBG"));
		Assert.True(Shows("text0"));
		Engine.Run(1f);
		// Within a second the tool slides off to the left.
		Assert.Equal(-4.98f, tool.transform.localPosition.x, 3);
		NoErrors();
	}
}
