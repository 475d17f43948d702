using System.Collections.Generic;

/// <summary>
/// The state of the script being played: its variables and the page asked for next, which the
/// learning screen moves to on its next frame.
/// </summary>
public class TagPlayer
{
	private static TagPlayer instance = new TagPlayer();

	private readonly Dictionary<string, string> vars = new Dictionary<string, string>();
	private NextPageInfo nextPageInfo;

	public static TagPlayer getInstance() { return instance; }

	/** A player with no variables, for a script starting to play. */
	public static TagPlayer newInstance()
	{
		instance = new TagPlayer();
		return instance;
	}

	/** Sets a variable; "+n" adds n to it, null removes it. */
	public void setVar(string name, string value)
	{
		int add;
		if (value == null) vars.Remove(name);
		else if (value.StartsWith("+") && int.TryParse(value.Substring(1), out add)) vars[name] = (getVarInt(name, 0) + add).ToString();
		else vars[name] = value;
	}

	/** The variable's text, or null when it is not set. */
	public string getVar(string name)
	{
		string value;
		return name != null && vars.TryGetValue(name, out value) ? value : null;
	}

	public int getVarInt(string name, int dflt)
	{
		return StringUtils.parseInt(getVar(name), dflt);
	}

	/** Whether the condition holds; no condition, or one without a variable or value, holds. */
	public bool isOK(Condition condition)
	{
		if (condition == null || !condition.isValid()) return true;
		return condition.getValue().Equals(getVar(condition.getVar()));
	}

	/** Asks for a page change; a later ask in the same frame wins. */
	public void setNextPageInfo(NextPageInfo nextPageInfo)
	{
		if (nextPageInfo != null && nextPageInfo.isValid()) this.nextPageInfo = nextPageInfo;
	}

	/** The page asked for since the last call, or null. */
	public NextPageInfo takeNextPageInfo()
	{
		NextPageInfo info = nextPageInfo;
		nextPageInfo = null;
		return info;
	}
}
