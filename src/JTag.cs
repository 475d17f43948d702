/// <summary>
/// Names one XML element for TagUtils.
/// </summary>
public class JTag
{
	private string name;

	public JTag(string name)
	{
		this.name = name;
	}

	public string getStart()
	{
		return "<" + name + ">";
	}

	public string getEnd()
	{
		return "</" + name + ">";
	}
}
