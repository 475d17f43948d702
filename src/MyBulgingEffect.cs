/// <summary>
/// A tap's bulge: the object swells by a fifth and comes back to its size within 0.3 s.
/// </summary>
public class MyBulgingEffect : JEffect
{
	private const float MS = 300f, SWELL = 0.2f;
	private float scaleX, scaleY;

	public MyBulgingEffect Init(string name)
	{
		effectName = name;
		scaleX = transform.localScale.x;
		scaleY = transform.localScale.y;
		return this;
	}

	protected override bool step(float ms)
	{
		float t = System.Math.Min(1f, ms / MS);
		float f = 1 + SWELL * (1 - System.Math.Abs(2 * t - 1));
		Util.SetScaleXY(transform, scaleX * f, scaleY * f);
		return t >= 1;
	}
}
