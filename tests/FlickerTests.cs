/*
 * Checks that a Flicker added to a parent pulses the canvas-renderer alpha of a child Image
 * between about 0 and 1 over time, and that the pulsing freezes once the parent is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FlickerTests
{
	[Fact]
	public void PulsesChildGraphicsUntilDisabled()
	{
		EngineHost.Reset();
		GameObject root = new GameObject("root");
		Image child = new GameObject("child").AddComponent<Image>();
		child.transform.SetParent(root.transform);
		root.AddComponent<Flicker>();

		EngineHost.Run(0.75f);
		Assert.InRange(child.canvasRenderer.GetAlpha(), 0.4f, 0.6f);
		float lowest = 1;
		// Each of the 48 frames of 1/60 s is sampled, covering 0.8 s, so the minimum is caught
		// even if no single read lands on the trough.
		for (int i = 0; i < 48; i++) { EngineHost.Step(1 / 60f); lowest = System.Math.Min(lowest, child.canvasRenderer.GetAlpha()); }
		Assert.InRange(lowest, 0f, 0.05f);
		EngineHost.Run(0.7f);
		Assert.InRange(child.canvasRenderer.GetAlpha(), 0.9f, 1f);

		// After deactivation the alpha read just afterwards must stay unchanged through another
		// full second.
		root.SetActive(false);
		float stopped = child.canvasRenderer.GetAlpha();
		EngineHost.Run(1f);
		Assert.Equal(stopped, child.canvasRenderer.GetAlpha());
	}
}
