/// <summary>
/// Tests "var sign value" on script variables; error is the message shown when it fails.
/// </summary>
public class Condition
{
	private string var;
	private ConditionSign sign;
	private string value;
	private string error;

	public Condition(string var, ConditionSign sign, string value) : this(var, sign, value, null)
	{
	}

	public Condition(string var, ConditionSign sign, string value, string error)
	{
		this.var = var;
		this.sign = sign;
		this.value = value;
		this.error = error;
	}

	public string getVar() { return var; }

	public ConditionSign getSign() { return sign; }

	public string getValue() { return value; }

	public string getError() { return error; }

	public bool isValid()
	{
		return var != null && value != null;
	}
}
