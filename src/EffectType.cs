/// <summary>
/// Names of the visual effects an item can carry (the first part of an EFFECT value).
/// </summary>
public class EffectType
{
	/// <summary>
	/// Effect.equals compares the trimmed first comma-separated part of an EFFECT value with these
	/// names exactly, so spelling and case must match.
	/// </summary>
	public static readonly EffectType FLOATING = new EffectType("FLOATING");
	public static readonly EffectType QUIZ_ITEM = new EffectType("QUIZ_ITEM");
	public static readonly EffectType BUTTON = new EffectType("BUTTON");
	public static readonly EffectType BUTTON_LEFT = new EffectType("BUTTON_LEFT");
	public static readonly EffectType BLINK = new EffectType("BLINK");
	public static readonly EffectType SHUTTLE = new EffectType("SHUTTLE");
	public static readonly EffectType FRAME_ANI = new EffectType("FRAME_ANI");
	public static readonly EffectType MOVE_FROM = new EffectType("MOVE_FROM");
	public static readonly EffectType ZOOM_MOVE_FROM = new EffectType("ZOOM_MOVE_FROM");
	public static readonly EffectType BULDING = new EffectType("BULDING");
	public static readonly EffectType ZOOM_AUDIO = new EffectType("ZOOM_AUDIO");

	private readonly string name;

	/// <summary>
	/// The private constructor makes these eleven fields the only instances, and there is no
	/// valueOf, so a script's name can only be tested against each field through Effect.equals.
	/// </summary>
	private EffectType(string name)
	{
		this.name = name;
	}

	public string getName() { return name; }
}
