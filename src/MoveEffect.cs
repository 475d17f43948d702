using UnityEngine;

/// <summary>
/// Moves the object in Util.SetLocalPosition space: to (x, y) over time seconds after delay
/// seconds, or by signed targets at speed pixels a millisecond. A null target keeps that axis.
/// </summary>
public class MoveEffect : JEffect
{
	private float fromX, fromY, toX, toY, durationMs, delayMs;

	public MoveEffect Init(string name, float x, float y, float time, float delay)
	{
		effectName = name;
		fromX = Util.GetX(transform); fromY = Util.GetY(transform);
		toX = x; toY = y;
		durationMs = time * 1000f;
		delayMs = delay * 1000f;
		return this;
	}

	public MoveEffect Init(string name, SignedFloat x, SignedFloat y, float speed)
	{
		fromX = Util.GetX(transform); fromY = Util.GetY(transform);
		float tx = x == null ? fromX : x.caculate(fromX), ty = y == null ? fromY : y.caculate(fromY);
		float dist = (float)System.Math.Sqrt((tx - fromX) * (tx - fromX) + (ty - fromY) * (ty - fromY));
		return Init(name, tx, ty, speed > 0 ? dist / speed / 1000f : 0, 0);
	}

	/** The same move, by the same distance and in the same time, on another object. */
	public MoveEffect copyTo(GameObject go)
	{
		float x = Util.GetX(go.transform), y = Util.GetY(go.transform);
		return Singleton<EffectManager>.Instance.AddEffect<MoveEffect>(go).Init(effectName, x + toX - fromX, y + toY - fromY, durationMs / 1000f, delayMs / 1000f);
	}

	protected override bool step(float ms)
	{
		float t = durationMs <= 0 ? 1 : Mathf.Clamp01((ms - delayMs) / durationMs);
		Util.SetLocalPosition(transform, fromX + (toX - fromX) * t, fromY + (toY - fromY) * t);
		return t >= 1;
	}
}
