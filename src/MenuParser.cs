/// <summary>
/// Reads server reply codes.
/// </summary>
public static class MenuParser
{
	/// <summary>Codes 100 to 199 are success.</summary>
	public static bool isSucc(string code)
	{
		int value;
		return code != null && int.TryParse(code.Trim(), out value) && value >= 100 && value < 200;
	}
}
