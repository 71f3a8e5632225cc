// Test helpers: a fresh scene for each test, objects made as a scene would hold them, and the mouse.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
	// the title's ads come first, as in the game; then an empty scene with a camera at the origin
	protected Scene()
	{
		adsManager.Instance.initializeAllAds();
		Engine.Reset();
		// ToScreen reads Camera.main, so a camera at the origin is needed before any click.
		Make("Main Camera").AddComponent<Camera>();
	}

	public static GameObject Make(string name, float x = 0f, float y = 0f, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0f);
		return o;
	}

	// an object with the parts that the scripts look up by name: renderer, sprite, button, sound, particles
	public static GameObject Thing(string name, float x = 0f, float y = 0f, GameObject parent = null, bool collider = false)
	{
		GameObject o = Make(name, x, y, parent);
		o.AddComponent<MeshRenderer>();
		o.AddComponent<tk2dSprite>();
		o.AddComponent<tk2dButton>();
		o.AddComponent<tk2dSpriteAnimator>();
		o.AddComponent<AudioSource>();
		o.AddComponent<ParticleSystem>();
		o.AddComponent<ParticleSystemRenderer>();
		o.AddComponent<Animator>();
		if (collider) o.AddComponent<BoxCollider>();
		return o;
	}

	public static void Things(params string[] names)
	{
		// Parked at y -30, away from the play area.
		foreach (string name in names) Thing(name, 0f, -30f);
	}

	public static Vector3 ToScreen(Vector3 world)
	{
		Vector3 cam = Camera.main.transform.position;
		// 100 pixels per world unit around the screen centre. World (1, 2) with the camera at the
		// origin lands at (W/2 + 100, H/2 + 200).
		return new Vector3((world.x - cam.x) * 100f + Engine.ScreenWidth / 2, (world.y - cam.y) * 100f + Engine.ScreenHeight / 2, 0f);
	}

	public static void Click(Vector3 world)
	{
		Vector3 at = ToScreen(world);
		Engine.MouseDown(at.x, at.y);
		Engine.MouseUp();
	}

	// picks the item up, moves it onto the target and holds it there for some seconds, then lets go
	public static void DragOnto(GameObject item, GameObject target, float hold = 0f)
	{
		Vector3 from = ToScreen(item.transform.position), to = ToScreen(target.transform.position);
		Engine.MouseDown(from.x, from.y);
		Engine.MouseMove(to.x, to.y);
		// Frames keep running while the button is held over the target; a hold of 0 releases at
		// once.
		Engine.Run(hold);
		Engine.MouseUp();
	}

	public static string Sprite(string name) { return GameObject.Find(name).GetComponent<tk2dSprite>().spriteName; }
	public static bool Shows(string name) { return GameObject.Find(name).GetComponent<MeshRenderer>().enabled; }
	public static bool HasDrag(GameObject o) { return o.GetComponent<Drag>() != null; }

	public static void NoErrors()
	{
		// Any logged line containing "Exception" fails the test.
		Assert.DoesNotContain(Engine.Log, line => line.Contains("Exception"));
	}
}
