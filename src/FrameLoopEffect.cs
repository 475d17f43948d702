using com.dalmelin.JSprite;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the frames of the Image's sprite-sheet motion, frameSpeed frames a tenth of a second,
/// loopCnt times with wait ms between the loops, then rests on frame 0.
/// </summary>
public class FrameLoopEffect : JEffect
{
	private float frameSpeed;
	private int loopCnt, wait;

	public FrameLoopEffect Init(string name, float frameSpeed, int loopCnt, int wait)
	{
		effectName = name;
		this.frameSpeed = frameSpeed;
		this.loopCnt = loopCnt;
		this.wait = wait;
		return this;
	}

	protected override bool step(float ms)
	{
		Image image = GetComponent<Image>();
		int frames = Singleton<SpriteManager>.Instance.GetFrameCount(image);
		float loopMs = frameSpeed > 0 ? frames * 100f / frameSpeed : 0;
		if (loopMs <= 0 || ms >= (loopMs + wait) * loopCnt)
		{
			Singleton<SpriteManager>.Instance.SetFrame(image, 0, true);
			return true;
		}
		float inLoop = ms % (loopMs + wait);
		Singleton<SpriteManager>.Instance.SetFrame(image, inLoop >= loopMs ? 0 : (int)(inLoop / loopMs * frames), true);
		return false;
	}
}
