/// <summary>
/// Sets a script variable when the page opens. A value "+n" adds n (the player does the adding);
/// any other value is assigned. The text is kept as given.
/// </summary>
public class TagSetVar : Tag
{
	private string var;
	private string value;

	public TagSetVar(string var, string value)
	{
		this.var = var;
		this.value = value;
	}

	public string getVar() { return var; }

	public string getValue() { return value; }

	public override bool isValid()
	{
		return var != null && value != null;
	}
}
