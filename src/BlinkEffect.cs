using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blinks the object count times, each time hidden for hideFrames then shown for showFrames
/// (frames of 1/60 s); it ends shown.
/// </summary>
public class BlinkEffect : JEffect
{
	private int count, showFrames, hideFrames;

	public BlinkEffect Init(string name, int count, int showFrames, int hideFrames)
	{
		effectName = name;
		this.count = count;
		this.showFrames = showFrames;
		this.hideFrames = hideFrames;
		return this;
	}

	protected override bool step(float ms)
	{
		float frame = ms * 60f / 1000f, cycle = showFrames + hideFrames;
		bool done = cycle <= 0 || frame >= cycle * count;
		setAlpha(done || frame % cycle >= hideFrames ? 1f : 0f);
		return done;
	}

	private void setAlpha(float alpha)
	{
		foreach (Graphic g in GetComponentsInChildren<Graphic>(true)) g.canvasRenderer.SetAlpha(alpha);
	}

	protected override void onStop() { setAlpha(1f); }
}
