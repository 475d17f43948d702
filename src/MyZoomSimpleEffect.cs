/// <summary>
/// Scales the object to targetScale within 0.2 s; zoomIn tells whether this is the zoom in or
/// the way back.
/// </summary>
public class MyZoomSimpleEffect : JEffect
{
	private const float MS = 200f;
	private float fromX, fromY, target;
	private bool zoomIn;

	public MyZoomSimpleEffect Init(string name, float targetScale, bool zoomIn)
	{
		effectName = name;
		fromX = transform.localScale.x;
		fromY = transform.localScale.y;
		target = targetScale;
		this.zoomIn = zoomIn;
		return this;
	}

	public bool isZoomIn() { return zoomIn; }

	protected override bool step(float ms)
	{
		float t = System.Math.Min(1f, ms / MS);
		Util.SetScaleXY(transform, fromX + (target - fromX) * t, fromY + (target - fromY) * t);
		return t >= 1;
	}
}
