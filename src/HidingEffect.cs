/// <summary>
/// Hides the object once delay ms have passed.
/// </summary>
public class HidingEffect : JEffect
{
	private int delay;

	public HidingEffect Init(string name, int delay)
	{
		effectName = name;
		this.delay = delay;
		return this;
	}

	protected override bool step(float ms)
	{
		if (ms < delay) return false;
		gameObject.SetActive(false);
		return true;
	}
}
