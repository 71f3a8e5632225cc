/*
 * Runs every motion script together on plain objects and samples them at set times, checking that
 * each moved, scaled or turned and then came back. The effects script is given two buttons and
 * their target positions and started with callButtonEffect. A second test loads a level and checks
 * that only the object with dontDestroy and its child survive it.
 */
using UnityEngine;
using Xunit;

// the motion scripts tween their object and loop back; dontDestroy keeps its object through a load
public class MotionTests : Scene
{
	[Fact]
	public void EachMotionScriptMovesScalesOrTurnsItsObjectAndComesBack()
	{
		GameObject sideways = Make("sideways", 1f, 1f), upDown = Make("upDown", 1f, 1f), rotate = Make("rotate"), wheel = Make("wheel");
		GameObject bounce = Make("bounce"), fast = Make("fast"), pulse = Make("pulse"), popping = Make("popping");
		sideways.AddComponent<moveleftAndRight>().timeDelay = 1f;
		upDown.AddComponent<moveupandDown>().timeDelay = 1f;
		rotate.AddComponent<rotateEffect1>();
		wheel.AddComponent<rotateSomething>().speed = 2f;
		bounce.AddComponent<scaleBounceEfeect>();
		fast.AddComponent<scaleFast>();
		pulse.AddComponent<scaleupAndDown>();
		effects pop = popping.AddComponent<effects>();
		// obj and Pos pair by index, so button1 ends at (1, 2) and button2 at (3, 4).
		pop.obj = new[] { Make("button1"), Make("button2") };
		pop.Pos = new[] { new Vector3(1f, 2f, 0f), new Vector3(3f, 4f, 0f) };
		Engine.Frame();
		pop.callButtonEffect();

		Engine.Run(0.2f);
		Assert.Equal(1.1f, fast.transform.localScale.x, 2);
		Engine.Run(0.2f);
		Assert.Equal(1f, fast.transform.localScale.y, 2);
		Assert.Equal(1.01f, pulse.transform.localScale.x, 3);
		Engine.Run(0.6f);
		Assert.Equal(0.7f, sideways.transform.position.x, 2);
		Assert.Equal(0.5f, upDown.transform.position.y, 2);
		Assert.Equal(1.1f, bounce.transform.localScale.y, 2);
		Assert.Equal(122f, wheel.transform.rotation.eulerAngles.z, 2);
		Engine.Run(1f);
		// By 2 s the sideways and up-down objects are back at 1, to within one decimal.
		Assert.Equal(1f, sideways.transform.position.x, 1);
		Assert.Equal(1f, upDown.transform.position.y, 1);
		Assert.Equal(10f, rotate.transform.rotation.eulerAngles.z, 1);
		Assert.Equal(1f, pop.obj[0].transform.localPosition.x, 3);
		Engine.Run(2f);
		Assert.Equal(4f, pop.obj[1].transform.localPosition.y, 3);
		Assert.Equal(0f, rotate.transform.rotation.eulerAngles.z, 0);
		NoErrors();
	}

	[Fact]
	public void DontDestroyKeepsItsObjectThroughALevelLoad()
	{
		GameObject kept = Make("music"), child = Make("song", 0f, 0f, kept), other = Make("other");
		kept.AddComponent<dontDestroy>();
		Engine.Frame();
		Application.LoadLevel(1);
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("music"));
		Assert.NotNull(GameObject.Find("song"));
		Assert.Null(GameObject.Find("other"));
		// Unity's equality reports a destroyed object as null, so the old reference also compares
		// equal to null.
		Assert.True(other == null);
	}
}
