/*
 * Checks the two batter scenes. makingScript is run for the plain flavour and for one other: Build
 * makes the bowl, eight bowl layers and seven items, the last named Item888. DropInTurn asserts
 * that an item holds its Drag and is gone 1.1 s after its drop. mashroomSteptwo is run through all
 * eight items with their sounds and spark particles, ending with the mixer and the next button.
 */
using UnityEngine;
using Xunit;

// makingScript: the batter by flavour; items dropped on the bowl one by one, then the mixer
public class MakingTests : Scene
{
	GameObject bowl;
	/// <summary>
	/// Build fills it with Item0 to Item5, then Item888 at index 6.
	/// </summary>
	GameObject[] items = new GameObject[7];

	void Build(int flavour)
	{
		GameManager.Instance.selectedFlavour = flavour;
		Things("next", "Item6", "saltParticle");
		bowl = Thing("bowl", -3f, -2f, collider: true);
		// Eight layers, bowlItem0 to bowlItem7; bowlItem7 ends as the mixed dough.
		for (int i = 0; i <= 7; i++) Thing("bowlItem" + i, -3f, -2f);
		// Items sit 1.5 apart from x -6, so Item888 is at 3.
		for (int i = 0; i < 7; i++) items[i] = Thing(i == 6 ? "Item888" : "Item" + i, -6f + 1.5f * i, 3f, collider: true);
		GameObject scene = Make("Scene1");
		scene.AddComponent<AudioSource>();
		scene.AddComponent<makingScript>().items = items;
		Engine.Frame();
	}

	void DropInTurn(int item)
	{
		Assert.True(HasDrag(items[item]));
		DragOnto(items[item], bowl);
		Engine.Run(1.1f);
		Assert.False(items[item].activeSelf);
	}

	[Fact]
	public void PlainFlavourDropsFiveItemsThenTheMixerShowsNext()
	{
		Build(1);
		// Flavour 1 sets the flavour layer but leaves bowlItem5 without a patch.
		Assert.Equal("Selec11", Sprite("bowlItem6"));
		Assert.Null(Sprite("bowlItem5"));
		Assert.False(Shows("next"));
		DragOnto(items[0], bowl);
		Assert.Equal("default", items[0].GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		// The next item waits for the 1.1 s drop to finish.
		Assert.False(HasDrag(items[1]));
		Engine.Run(1.1f);
		// Once dropped, bowlItem0 is drawn at sorting order 10.
		Assert.Equal(10, GameObject.Find("bowlItem0").GetComponent<MeshRenderer>().sortingOrder);
		for (int i = 1; i < 5; i++) DropInTurn(i);
		// With flavour 1, items[5] is skipped and the mixer comes straight after the fifth item.
		Assert.False(HasDrag(items[5]));
		Assert.True(HasDrag(items[6]));

		Engine.Run(1f);
		// Held for 5.6 s the mixer finishes: the bowl has moved to (0.896, -1.1), the dough shows
		// and next is enabled.
		DragOnto(items[6], bowl, 5.6f);
		Assert.Equal(0.896f, bowl.transform.localPosition.x, 3);
		Assert.Equal(-1.1f, bowl.transform.localPosition.y, 3);
		Assert.Equal("doughafter_sc1_03", Sprite("bowlItem7"));
		Assert.False(Shows("bowlItem6"));
		Assert.True(Shows("next"));
		Assert.True(GameObject.Find("next").GetComponent<tk2dButton>().enabled);
		GameObject.Find("Scene1").GetComponent<makingScript>().nextBtn();
		Engine.Frame();
		// In this scene next loads level 3.
		Assert.Equal(3, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void OtherFlavoursAddTheirPatchAndPlayTheirOwnClip()
	{
		// Flavour 2 swaps in its own flavour sprite, patch and button image.
		Build(2);
		Assert.Equal("Selec21", Sprite("bowlItem6"));
		Assert.Equal("patch2", Sprite("bowlItem5"));
		Assert.Equal("btnSelect2", Sprite("Item6"));
		for (int i = 0; i < 5; i++) DropInTurn(i);
		Engine.Run(1f);
		// The sixth item plays that flavour's clip.
		DragOnto(items[5], bowl);
		Assert.Equal("strawberry", items[5].GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Engine.Run(1.1f);
		Assert.True(HasDrag(items[6]));
		// Back loads level 1.
		GameObject.Find("Scene1").GetComponent<makingScript>().backBtn();
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		NoErrors();
	}
}

// mashroomSteptwo: the batter; tools come after 5 s, each drop plays, pours and sparks; the mixer ends it
public class BatterTests : Scene
{
	[Fact]
	public void ItemsComeAfterFiveSecondsSparkAndTheMixerShowsNext()
	{
		Things("next", "FlourPour", "itemspouring", "egg crack", "water_pouring", "SPARKLE (2)", "saltParticle");
		GameObject sparks = Make("Sparks");
		// Three spark objects sit under Sparks below the view, and the first drop sets them
		// playing.
		for (int i = 0; i < 3; i++) Thing("spark" + i, 0f, -30f, sparks);
		GameObject bowl = Thing("bowl", -3f, -2f, collider: true);
		for (int i = 0; i <= 7; i++) Thing("bowlItem" + i, -3f, -2f);
		GameObject[] items = new GameObject[8];
		for (int i = 0; i < 8; i++) items[i] = Thing(i == 7 ? "Item888" : "Item" + i, -6f + 1.5f * i, 3f, collider: true);
		GameObject scene = Thing("Scene1");
		scene.AddComponent<mashroomSteptwo>().items = items;

		// Nothing can be dragged until between 4.9 and 5.1 s, and by then the scene's Animator is
		// off.
		Engine.Run(4.9f);
		Assert.False(HasDrag(items[0]));
		Engine.Run(0.2f);
		Assert.True(HasDrag(items[0]));
		Assert.False(scene.GetComponent<Animator>().enabled);

		DragOnto(items[0], bowl);
		// FlourPour sounds at once, while the sparkle sound waits until the drop ends.
		Assert.True(GameObject.Find("FlourPour").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("FlourBowlAnimation", GameObject.Find("bowlItem0").GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Assert.False(GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().isPlaying);
		Engine.Run(1.1f);
		Assert.True(GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().isPlaying);
		Assert.Contains(Engine.Log, l => l.StartsWith("spark") && l.EndsWith("particles play"));
		Assert.True(HasDrag(items[1]));
		for (int i = 1; i < 7; i++) {
			DragOnto(items[i], bowl);
			Engine.Run(1.1f);
			// Each layer lands at sorting order 10 plus its index; for example, bowlItem3 is at
			// 13.
			Assert.Equal(i + 10, GameObject.Find("bowlItem" + i).GetComponent<MeshRenderer>().sortingOrder);
		}
		Assert.True(GameObject.Find("egg crack").GetComponent<AudioSource>().isPlaying);
		Assert.True(GameObject.Find("water_pouring").GetComponent<AudioSource>().isPlaying);

		Engine.Run(1f);
		Assert.Equal(-0.72f, items[7].transform.localPosition.x, 2);
		Assert.False(Shows("next"));
		// A 4.3 s hold with the mixer shows next and the dough, and next then loads level 2.
		DragOnto(items[7], bowl, 4.3f);
		Assert.True(Shows("next"));
		Assert.Equal("doughafter_sc1_03", Sprite("bowlItem7"));
		scene.GetComponent<mashroomSteptwo>().nextBtn();
		Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);
		NoErrors();
	}
}
