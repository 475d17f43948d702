using System.Globalization;

/// <summary>
/// A coordinate or scale from a script: "+50" or "-50" is relative to the current value, "50" is
/// the value itself.
/// </summary>
public class SignedFloat
{
	private float value;
	private bool relative;

	private SignedFloat(float value, bool relative)
	{
		this.value = value;
		this.relative = relative;
	}

	/** Null when the text is absent or no number. */
	public static SignedFloat parse(string text)
	{
		float v;
		if (text == null || !float.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return null;
		string t = text.Trim();
		return new SignedFloat(v, t.StartsWith("+") || t.StartsWith("-"));
	}

	/** The change that brings current to target. */
	public static SignedFloat parse(float target, float current)
	{
		return new SignedFloat(target - current, true);
	}

	public float caculate(float current)
	{
		return relative ? current + value : value;
	}

	public override string ToString()
	{
		return (relative && value >= 0 ? "+" : "") + value.ToString(CultureInfo.InvariantCulture);
	}
}
