/*
 * Checks the menu scripts: level selection against the unlocked count, the Preferences wrapper
 * over PlayerPrefs, and the title screen's camera pan, rating dialogue, links and level load. Each
 * test starts from Scene's fresh engine, so values such as RateUs and LevelUnlock are set within
 * the test. Level loads are checked on both sides of their delay, once just short of it and once
 * just past it, which pins the delay down.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void LevelSelectionOpensUnlockedLevelsAndLoadsTheChosenOne()
	{
		// With two levels unlocked, the first two buttons are enabled and opaque, and the other
		// two are disabled at alpha 0.5.
		Preferences.Instance.LevelUnlock = 2;
		GameObject[] buttons = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			buttons[i] = Thing("level" + (i + 1), 5f, i);
			buttons[i].AddComponent<moveupandDown>().timeDelay = 1f;
		}
		LevelSelection selection = Make("LevelSelection").AddComponent<LevelSelection>();
		selection.buttons = buttons;
		Engine.Run(1f);
		Assert.Equal(new[] { true, true, false, false }, buttons.Select(b => b.GetComponent<tk2dButton>().enabled));
		Assert.Equal(new[] { 1f, 1f, 0.5f, 0.5f }, buttons.Select(b => b.GetComponent<tk2dSprite>().color.a));

		// Choosing level 2 stores it as both the level and the flavour, leaves only its button
		// active and shows the activity indicator; the load comes between 1.9 and 2.1 s later.
		selection.Levels(2);
		Assert.Equal(2, Preferences.Instance.Level);
		Assert.Equal(2, GameManager.Instance.selectedFlavour);
		Assert.Equal(new[] { false, true, false, false }, buttons.Select(b => b.activeSelf));
		Assert.Contains("activity indicator shown", Engine.Log);
		Engine.Run(1.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);

		// A second selection with no buttons checks that back loads level 0 one frame later.
		selection = Make("LevelSelection").AddComponent<LevelSelection>();
		selection.buttons = new GameObject[0];
		selection.backBtn();
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void PreferencesKeepProgressInPlayerPrefsUntilReset()
	{
		// Each setter writes at once under its own PlayerPrefs key: level, score, rateUs and
		// levelUnlock.
		Preferences.Instance.Score = 7;
		Preferences.Instance.RateUs = 1;
		Preferences.Instance.LevelUnlock = 3;
		Preferences.Instance.Level = 4;
		Assert.Equal(new[] { 4, 7, 1, 3 }, new[] { "level", "score", "rateUs", "levelUnlock" }.Select(k => PlayerPrefs.GetInt(k, 0)));
		Assert.Equal(4, Preferences.Instance.Level);
		Assert.Equal(new[] { 7, 1, 3 }, new[] { Preferences.Instance.Score, Preferences.Instance.RateUs, Preferences.Instance.LevelUnlock });

		// Reset restores level 1, score 0, rateUs 0 and levelUnlock 1, and also clears the stored
		// score.
		Preferences.Instance.Reset();
		Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { Preferences.Instance.Level, Preferences.Instance.Score, Preferences.Instance.RateUs, Preferences.Instance.LevelUnlock });
		Assert.Equal(0, PlayerPrefs.GetInt("score", 0));
	}
}

public class TitleTests : Scene
{
	GameObject camera, rateus, controlBtn;
	game title;

	public TitleTests()
	{
		// With RateUs at 0 the dialogue may still be shown.
		Preferences.Instance.RateUs = 0;
		camera = Make("tk2dCamera");
		camera.AddComponent<Camera>();
		// The dialogue starts at y 9.49, above the view, and slides to 0 when shown.
		rateus = Make("Rateus", 0f, 9.49f);
		rateus.AddComponent<RateUs>();
		controlBtn = Make("controlBtn");
		Make("soapBowl");
		Make("logo");
		GameObject o = Make("game");
		o.AddComponent<AudioSource>();
		title = o.AddComponent<game>();
		title.controlBtn = controlBtn;
	}

	[Fact]
	public void TitlePansShowsTheDialogueAndPlayLoadsLevelOne()
	{
		// The camera holds at x 0 for the first 4 s and reaches 6.42 by 5.5 s; by then the
		// dialogue is down and the ad calls are logged.
		Engine.Run(4f);
		Assert.Equal(0f, camera.transform.position.x);
		Engine.Run(1.5f);
		Assert.Equal(6.42f, camera.transform.position.x, 3);
		Assert.Equal(0f, rateus.transform.localPosition.y, 3);
		Assert.Contains(Engine.Log, l => l.StartsWith("banner shown"));
		Assert.Contains(Engine.Log, l => l.StartsWith("interstitial shown"));
		Assert.Contains("AppLovin initialized", Engine.Log);

		// Each of the three link buttons logs one OpenURL, in the order pressed.
		title.gameBTN();
		title.moreFunPressed();
		title.likeusBtn();
		Assert.Equal(new[] {
			"OpenURL https://play.google.com/store/apps/details?id=com.example.cup.cake.chef",
			"OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio",
			"OpenURL https://www.facebook.com/exampleStudio/?fref=ts" }, Engine.Log.Where(l => l.StartsWith("OpenURL")));

		// Play hides controlBtn at once and loads level 1 between 3.9 and 4.1 s later.
		title.PlayPressed(1);
		Assert.False(controlBtn.activeSelf);
		Engine.Run(3.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void RatingOpensTheStorePageAndTheDialogueStaysAwayAfter()
	{
		// showDialgue is called by name, spelt as on RateUs.
		rateus.SendMessage("showDialgue");
		Engine.Run(0.5f);
		Assert.Equal(0f, rateus.transform.localPosition.y, 3);
		// Rating stores 1, opens the store page and sends the dialogue back up.
		rateus.GetComponent<RateUs>().rateBtn();
		Engine.Run(0.5f);
		Assert.Equal(1, Preferences.Instance.RateUs);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.cup.cake.chef", Engine.Log);
		Assert.Equal(9.49f, rateus.transform.localPosition.y, 3);

		// Once RateUs is 1, the dialogue stays up at 9.49.
		rateus.SendMessage("showDialgue");
		Engine.Run(0.5f);
		Assert.Equal(9.49f, rateus.transform.localPosition.y, 3);

		Preferences.Instance.RateUs = 0;
		rateus.SendMessage("showDialgue");
		Engine.Run(0.5f);
		// Closing sends the dialogue back up without marking the game as rated.
		rateus.GetComponent<RateUs>().closeBtn();
		Engine.Run(0.5f);
		Assert.Equal(9.49f, rateus.transform.localPosition.y, 3);
		Assert.Equal(0, Preferences.Instance.RateUs);
	}
}
