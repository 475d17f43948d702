/// <summary>
/// An effect as written: its name (part 0) and its parameters (parts 1..).
/// </summary>
public class Effect
{
	private string value;
	private string[] parts;

	public Effect(string value)
	{
		this.value = value;
		this.parts = value.Split(',');
	}

	public bool equals(EffectType type)
	{
		return type != null && parts[0].Trim() == type.getName();
	}

	/** The idx-th part, 1 being the first parameter; null when absent. */
	public string getParam(int idx)
	{
		return idx >= 0 && idx < parts.Length ? parts[idx].Trim() : null;
	}

	/** The whole value, name and parameters. */
	public string getValue() { return value; }
}
