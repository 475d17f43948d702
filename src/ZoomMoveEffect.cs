/// <summary>
/// Moves the object to (x, y) in Util.SetLocalPosition space and scales it to (scaleX, scaleY)
/// over time seconds.
/// </summary>
public class ZoomMoveEffect : JEffect
{
	private float fromX, fromY, toX, toY, fromScaleX, fromScaleY, toScaleX, toScaleY;
	private int time;

	public ZoomMoveEffect Init(string name, float x, float y, float scaleX, float scaleY, int time)
	{
		effectName = name;
		fromX = Util.GetX(transform); fromY = Util.GetY(transform);
		fromScaleX = transform.localScale.x; fromScaleY = transform.localScale.y;
		toX = x; toY = y; toScaleX = scaleX; toScaleY = scaleY;
		this.time = time;
		return this;
	}

	protected override bool step(float ms)
	{
		float t = time <= 0 ? 1 : System.Math.Min(1f, ms / (time * 1000f));
		Util.SetLocalPosition(transform, fromX + (toX - fromX) * t, fromY + (toY - fromY) * t);
		Util.SetScaleXY(transform, fromScaleX + (toScaleX - fromScaleX) * t, fromScaleY + (toScaleY - fromScaleY) * t);
		return t >= 1;
	}
}
