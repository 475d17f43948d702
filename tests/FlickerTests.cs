using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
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
		EngineHost.Run(0.8f);
		Assert.InRange(child.canvasRenderer.GetAlpha(), 0f, 0.05f);
		EngineHost.Run(0.75f);
		Assert.InRange(child.canvasRenderer.GetAlpha(), 0.95f, 1f);

		root.SetActive(false);
		float stopped = child.canvasRenderer.GetAlpha();
		EngineHost.Run(1f);
		Assert.Equal(stopped, child.canvasRenderer.GetAlpha());
	}
}
