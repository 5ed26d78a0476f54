// Plain stand-in for the 2D Toolkit (tk2d) renderer: keeps the sprite and clip names the game sets,
// draws nothing.
using UnityEngine;

public class tk2dSprite : Component
{
	public string spriteName;
	public void SetSprite(string name) { spriteName = name; }
}

/// <summary>Playing stays true for clipLength seconds of scaled time after Play.</summary>
public class tk2dSpriteAnimator : Component
{
	public string clipName;
	public float clipLength = 0.5f;
	double playedAt;

	public void Play(string name)
	{
		clipName = name;
		playedAt = Time.clock;
	}
	public bool Playing { get { return clipName != null && Time.clock - playedAt < clipLength; } }
}
