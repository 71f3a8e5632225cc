// The start: plays Unity's part for the title screen and the level selection (it makes the objects the
// scenes hold, steps the frames and presses the buttons) and prints what happened; the scripts do the work.
// Usage: dotnet run --project example [-- LEVEL]   (LEVEL 1 to 4, the level button to press; default 1)
using System;
using UnityEngine;

int level = args.Length > 0 ? int.Parse(args[0]) : 1;

Engine.Reset();
GameObject camera = new GameObject("tk2dCamera");
camera.AddComponent<Camera>();
GameObject rateus = new GameObject("Rateus");
rateus.transform.localPosition = new Vector3(0f, 9.49f, 0f);
rateus.AddComponent<RateUs>();
GameObject controlBtn = new GameObject("controlBtn");
new GameObject("soapBowl");
new GameObject("logo");
GameObject title = new GameObject("game");
title.AddComponent<AudioSource>();
game titleScript = title.AddComponent<game>();
titleScript.controlBtn = controlBtn;
Engine.Run(6f);
Console.WriteLine("== title: the camera panned to x " + camera.transform.position.x.ToString("0.00")
	+ ", the rate-us dialogue is at y " + rateus.transform.localPosition.y.ToString("0.00")
	+ (Preferences.Instance.RateUs == 0 ? " (shown)" : " (not shown: rated already)"));

titleScript.PlayPressed(1);
Console.WriteLine("== Play pressed: controlBtn " + (controlBtn.activeSelf ? "shows" : "hidden"));
Engine.Run(4.5f);
Console.WriteLine("== level " + Application.loadedLevel + " loaded");

GameObject[] buttons = new GameObject[4];
for (int i = 0; i < buttons.Length; i++) {
	buttons[i] = new GameObject("level" + (i + 1));
	buttons[i].AddComponent<tk2dButton>();
	buttons[i].AddComponent<tk2dSprite>();
	buttons[i].AddComponent<moveupandDown>().timeDelay = 1f;
}
LevelSelection selection = new GameObject("LevelSelection").AddComponent<LevelSelection>();
selection.buttons = buttons;
Engine.Run(1f);
for (int i = 0; i < buttons.Length; i++)
	Console.WriteLine("== level button " + (i + 1) + ": " + (buttons[i].GetComponent<tk2dButton>().enabled ? "open" : "locked"));

if (!buttons[level - 1].GetComponent<tk2dButton>().enabled) {
	Console.WriteLine("== level button " + level + " is locked: it sends no click, nothing is loaded");
	return;
}
selection.Levels(level);
Engine.Run(2.5f);
Console.WriteLine("== level button " + level + " pressed: flavour " + GameManager.Instance.selectedFlavour + ", level " + Application.loadedLevel + " loaded");
