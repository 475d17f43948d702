using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Keeps the object's graphics hidden until delay ms have passed, then shows them again.
/// </summary>
public class ShowEffect : JEffect
{
	private int delay;
	private List<Graphic> hidden;

	public ShowEffect Init(string name, int delay)
	{
		effectName = name;
		this.delay = delay;
		hidden = new List<Graphic>();
		foreach (Graphic g in GetComponentsInChildren<Graphic>(true))
		{
			if (g.enabled) { g.enabled = false; hidden.Add(g); }
		}
		return this;
	}

	protected override bool step(float ms) { return ms >= delay; }

	protected override void onStop()
	{
		foreach (Graphic g in hidden) if (g != null) g.enabled = true;
	}
}
