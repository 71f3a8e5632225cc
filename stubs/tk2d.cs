// Stand-in for 2D Toolkit (tk2d), a renderer: plain, only the members that src/ calls. A sprite keeps the
// name it was set to, and an animator's clip plays for one second and then calls AnimationCompleted.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData { }

public class tk2dSprite : MonoBehaviour
{
	public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	public tk2dSpriteCollectionData Collection { get; set; }
	public int SortingOrder { get; set; }
	public string spriteName { get; private set; }

	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dButton : MonoBehaviour { }

public class tk2dSpriteAnimationClip
{
	public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public tk2dSpriteAnimationClip CurrentClip { get; private set; }
	float left;

	// the current clip, else the default one
	public void Play() { Play(CurrentClip == null ? "default" : CurrentClip.name); }

	public void Play(string name)
	{
		CurrentClip = new tk2dSpriteAnimationClip { name = name };
		left = 1f;
	}

	void Update()
	{
		if (left <= 0f) return;
		left -= Time.deltaTime;
		if (left > 1e-4f) return;
		left = 0f;
		if (AnimationCompleted != null) AnimationCompleted(this, CurrentClip);
	}
}
