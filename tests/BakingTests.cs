using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// doughMaking: roll the dough, cut four shapes with the chosen mould, then fry them on the stove
public class DoughTests : Scene
{
	[Fact]
	public void RollCutAndFryWalkTheThreeScreens()
	{
		Things("next", "next1", "next2", "Dough111", "Dough11 (1)", "SPARKLE (2)", "stovesound", "onbtn", "MakingItemsStove");
		GameObject camera = Make("tk2dCamera");
		GameObject sparks = Make("Sparks"), sparks2 = Make("Sparks (2)"), fry = Make("fryshapea");
		for (int i = 0; i < 3; i++) {
			Thing("spark" + i, 0f, -30f, sparks);
			Thing("spark2" + i, 0f, -30f, sparks2);
			Thing("fry" + i, 0f, -30f, fry);
		}
		GameObject[] shapes = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			shapes[i] = Make("mould shapes" + i);
			for (int j = 0; j < 3; j++) Thing("cut" + i + j, 0f, -30f, shapes[i]);
		}
		GameObject[] cuts = new GameObject[4];
		for (int i = 0; i < 4; i++) cuts[i] = Thing("cube" + i, -4f + 2f * i, -2f, collider: true);
		GameObject dough = Thing("Dough1", -3f, -2f, collider: true);
		GameObject roller = Thing("Tool", 3f, 2f, collider: true);
		roller.AddComponent<Drag>();
		GameObject mould = Thing("Tool2", 3f, 2f, collider: true);
		mould.AddComponent<Drag>();
		GameObject pointer = Thing("Pointer", 0f, 5f, collider: true);
		Thing("PointerBake", 0f, -30f);
		GameObject pan = Thing("shapes (1)1", -1f, -3f, collider: true);
		Thing("shapes (2)1", 0f, -30f);
		Thing("shapes (3)1", 0f, -30f);
		GameObject hand = Make("Hand", -5.52f, 0f), steam = Make("steaminHnad", 0.8181756f, 0.08179545f, hand);
		Thing("shapeInHand", 0f, 0f, steam, true).AddComponent<Drag>();
		GameObject scene = Make("Scene1");
		scene.AddComponent<AudioSource>();
		doughMaking making = scene.AddComponent<doughMaking>();
		making.pointer = pointer;
		making.tool = mould;
		making.hand = hand;
		making.steaminHnad = steam;
		making.objToIntersect = cuts;
		making.shapes = shapes;
		making.flame = Make("flame");
		making.bubbles = Make("bubbles");
		Engine.Frame();
		Assert.False(Shows("next"));
		Assert.False(mould.activeSelf);
		Assert.False(hand.activeSelf);

		DragOnto(roller, Make("away", 6f, 2f), 1f);
		Assert.Null(Sprite("Dough1"));
		DragOnto(roller, dough, 5.3f);
		Assert.Equal("dough4_03", Sprite("Dough1"));
		Assert.True(Shows("next"));
		making.nextBtn();
		Engine.Run(1.1f);
		Assert.Equal(6.42f, camera.transform.position.x, 3);

		making.btnselection(2);
		Assert.Equal("mould2", Sprite("Tool2"));
		Assert.True(mould.activeSelf);
		Assert.Equal(-4f, pointer.transform.localPosition.x, 3);
		for (int i = 0; i < 4; i++) {
			Assert.False(Shows("next1"));
			DragOnto(mould, pointer);
			Assert.False(mould.activeSelf);
			if (i < 3) {
				Assert.Equal("patch2" + (i + 1), Sprite("Dough111"));
				Assert.True(Shows("cut2" + i));
				Assert.Equal(cuts[i + 1].transform.localPosition.x, pointer.transform.localPosition.x, 3);
				Engine.Run(1.6f);
				Assert.True(mould.activeSelf);
				Assert.False(Shows("cut2" + i));
			}
		}
		Assert.True(Shows("next1"));
		Assert.Equal(2, GameManager.Instance.selectedFlavour);
		making.nextBtn();
		Engine.Run(1.1f);
		Assert.Equal(12.84f, camera.transform.position.x, 3);
		Assert.Equal("frymoud22", Sprite("shapes (3)1"));
		making.backBtn();
		Engine.Run(1.1f);
		Assert.Equal(6.42f, camera.transform.position.x, 3);
		Assert.True(Shows("next1"));
		making.nextBtn();
		Engine.Run(1.1f);
		Assert.Equal(12.84f, camera.transform.position.x, 3);

		making.OvenSwitch();
		Assert.True(making.flame.activeSelf);
		Assert.True(GameObject.Find("stovesound").GetComponent<AudioSource>().isPlaying);
		Engine.Run(5.1f);
		Assert.Equal(-1.74f, hand.transform.localPosition.x, 3);
		DragOnto(GameObject.Find("shapeInHand"), pan);
		Assert.Equal(1f, GameObject.Find("fry0").GetComponent<tk2dSprite>().color.a);
		Assert.False(steam.activeSelf);
		Engine.Run(40f);
		Assert.Equal("frymoud21", Sprite("shapes (1)1"));
		Assert.True(Shows("next2"));
		making.nextBtn();
		Engine.Frame();
		Assert.Equal(3, Application.loadedLevel);
		NoErrors();
	}
}

// bakeScene: the cup goes in the oven, the lid closes, it bakes by flavour, then the door opens
public class BakeTests : Scene
{
	[Fact]
	public void CupDroppedOnTheOvenBakesItsFlavourThenShowsNext()
	{
		GameManager.Instance.selectedFlavour = 2;
		Things("bakenext", "bakingItem1", "Lid");
		GameObject oven = Thing("Oven", -3f, -2f, collider: true);
		GameObject cup = Thing("cup", 3f, 2f, collider: true);
		GameObject scene = Make("Scene1");
		scene.AddComponent<AudioSource>();
		bakeScene bake = scene.AddComponent<bakeScene>();
		bake.items = new[] { cup };
		Engine.Frame();
		Assert.Equal("bakeCup2", Sprite("bakingItem1"));
		Assert.False(Shows("bakenext"));

		DragOnto(cup, oven);
		Assert.Equal(4, cup.GetComponent<tk2dSprite>().SortingOrder);
		Engine.Run(3.1f);
		Assert.Equal(1f, GameObject.Find("Lid").transform.localScale.y, 3);
		Assert.Null(GameObject.Find("bakingItem1").GetComponent<tk2dSpriteAnimator>().CurrentClip);
		Engine.Run(0.2f);
		Assert.Equal("bake2", GameObject.Find("bakingItem1").GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Assert.False(Shows("bakenext"));
		Engine.Run(1.7f);
		Assert.True(Shows("bakenext"));
		Engine.Run(2f);
		Assert.Equal(-0.59f, GameObject.Find("Lid").transform.localScale.y, 3);
		bake.nextBtn();
		Engine.Frame();
		Assert.Equal(4, Application.loadedLevel);
		NoErrors();
	}
}

// Scene4: decorate the donut, then the end buttons: eat, screenshot, replay
public class DecorateTests : Scene
{
	Scene4 decorate;
	GameObject pointer, donut;

	public DecorateTests()
	{
		GameManager.Instance.selectedFlavour = 3;
		Things("next", "prev", "donut", "donut (1)", "ScrollBar", "SPARKLE (2)", "fb", "replay", "screenshot", "eat", "eatSOund", "Screenexpression", "ScreenBear");
		foreach (string name in new[] { "shape1", "shape2", "ScreenToppings" })
			Thing(name, 0f, -30f).GetComponent<tk2dSprite>().Collection = new tk2dSpriteCollectionData();
		GameObject sparking = Make("Sparking");
		for (int i = 0; i < 3; i++) Thing("spark" + i, 0f, -30f, sparking);
		Thing("mask", 0f, -30f);
		donut = Thing("donutMaterial", 0f, 0f, collider: true);
		donut.GetComponent<BoxCollider>().size = new Vector3(4f, 4f, 1f);
		GameObject scene = Make("Scene4");
		scene.AddComponent<AudioSource>();
		decorate = scene.AddComponent<Scene4>();
		Thing("HEARTS");
		decorate.dialgues = new[] { Thing("CIRCLES"), Thing("toppings"), Thing("candies"), Thing("expressions"), Thing("bears") };
		decorate.fbbtn = GameObject.Find("fb");
		decorate.replaybtn = GameObject.Find("replay");
		decorate.screenshotBtn = GameObject.Find("screenshot");
		decorate.finalSceneEatBtn = GameObject.Find("eat");
		decorate.sideorderBtn = Make("sideorder");
		decorate.pointer = pointer = Make("pointer");
		Engine.Frame();
	}

	[Fact]
	public void DonutTakesShapesAndToppingsWhereClicked()
	{
		Assert.Equal("heart_03", Sprite("donut"));
		Assert.Same(GameObject.Find("shape2").GetComponent<tk2dSprite>().Collection, GameObject.Find("donut").GetComponent<tk2dSprite>().Collection);
		Assert.False(pointer.activeSelf);

		decorate.btnSelection(1);
		Engine.Run(0.5f);
		Assert.Equal(-1.29f, decorate.dialgues[0].transform.localPosition.y, 3);
		Assert.Equal(9.49f, decorate.dialgues[1].transform.localPosition.y, 3);
		Assert.False(GameObject.Find("next").GetComponent<tk2dButton>().enabled);
		decorate.onItemsPress(4);
		Assert.Equal("heart (4)", Sprite("donut (1)"));
		Assert.True(GameObject.Find("next").GetComponent<tk2dButton>().enabled);
		Click(new Vector3(1f, 1f, 0f));
		Assert.Equal(0, donut.transform.childCount);

		decorate.btnSelection(2);
		decorate.onItemsPress(3);
		Assert.True(pointer.activeSelf);
		Click(new Vector3(1f, -0.5f, 0f));
		Assert.False(pointer.activeSelf);
		Assert.Equal(1, donut.transform.childCount);
		Transform topping = donut.transform.GetChild(0);
		Assert.Equal("topping (3)", topping.GetComponent<tk2dSprite>().spriteName);
		Assert.Same(GameObject.Find("ScreenToppings").GetComponent<tk2dSprite>().Collection, topping.GetComponent<tk2dSprite>().Collection);
		Assert.Equal(1.2f, topping.localScale.x);
		Assert.Equal(1f, topping.position.x, 3);
		Assert.Equal(-0.5f, topping.position.y, 3);

		decorate.btnSelection(4);
		decorate.onItemsPress(2);
		Assert.Equal("expressions (2)", Sprite("Screenexpression"));
		Click(new Vector3(-1f, 0f, 0f));
		Assert.Equal(1, donut.transform.childCount);

		decorate.btnSelection(3);
		decorate.crossBtn();
		Assert.False(decorate.dialgues[2].activeSelf);
		Click(new Vector3(-1f, 0f, 0f));
		Assert.Equal("candies (2)", donut.transform.GetChild(1).GetComponent<tk2dSprite>().spriteName);
		Preferences.Instance.LevelUnlock = 4;
		decorate.nextBtn();
		Assert.Equal(4, Preferences.Instance.LevelUnlock);
		NoErrors();
	}

	[Fact]
	public void NextUnlocksALevelThenTheDonutIsEatenAndPictured()
	{
		Preferences.Instance.LevelUnlock = 3;
		decorate.nextBtn();
		Assert.Equal(4, Preferences.Instance.LevelUnlock);
		Assert.Null(GameObject.Find("next"));
		Assert.True(decorate.screenshotBtn.activeSelf);
		Engine.Run(1.1f);
		Assert.Equal(3.09f, GameObject.Find("eat").transform.localPosition.y, 3);

		Click(new Vector3(0.5f, 0.5f, 0f));
		Assert.Null(GameObject.Find("mask(Clone)"));
		decorate.eatBtn();
		Assert.Null(GameObject.Find("eat"));
		Click(new Vector3(0.5f, 0.5f, 0f));
		Assert.True(GameObject.Find("eatSOund").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0.5f, GameObject.Find("mask(Clone)").transform.position.x, 3);

		string folder = Path.Combine(Application.persistentDataPath, "frame dumps");
		int pictures = Directory.Exists(folder) ? Directory.GetFiles(folder).Length : 0;
		decorate.screenshotBtnPressed();
		Assert.Equal("activity indicator shown", Engine.Log.Last());
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("activity indicator hidden", Engine.Log.Last(l => l.StartsWith("activity")));
		Assert.Equal(pictures + 1, Directory.GetFiles(folder).Length);

		decorate.replayBtnPressed();
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		NoErrors();
	}
}
