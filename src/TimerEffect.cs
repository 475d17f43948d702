/// <summary>
/// Ends after ms milliseconds; its listener acts then.
/// </summary>
public class TimerEffect : JEffect
{
	private int ms;

	public TimerEffect Init(string name, int ms)
	{
		effectName = name;
		this.ms = ms;
		return this;
	}

	protected override bool step(float elapsed) { return elapsed >= ms; }
}
