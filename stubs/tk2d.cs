// Stand-in for the 2D Toolkit sprite plug-in, written from the calls in src/: a sprite shows one
// of the sprite names it holds, an animator plays one clip of its library.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public List<string> spriteNames = new List<string>();
	public int spriteId;

	public int GetSpriteIdByName(string name) { return spriteNames.IndexOf(name); }
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public tk2dSpriteAnimation Library = new tk2dSpriteAnimation();
	public tk2dSpriteAnimationClip playing;

	public void Play(tk2dSpriteAnimationClip clip) { playing = clip; }
}

public class tk2dSpriteAnimation {
	public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();

	public tk2dSpriteAnimationClip GetClipByName(string name) { return clips.Find(c => c.name == name); }
}

public class tk2dSpriteAnimationClip {
	public string name;
}
