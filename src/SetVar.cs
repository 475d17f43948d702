/// <summary>
/// A variable set on click: value when selected, value2 when unselected (null when not given).
/// </summary>
public class SetVar
{
	private string var;
	private string value;
	private string value2;

	public SetVar(string var, string value, string value2)
	{
		this.var = var;
		this.value = value;
		this.value2 = value2;
	}

	public string getVar() { return var; }

	public string getValue() { return value; }

	public string getValue2() { return value2; }
}
