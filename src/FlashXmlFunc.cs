/// <summary>
/// Text functions of the script writers.
/// </summary>
public static class FlashXmlFunc
{
	/// <summary>
	/// Replaces every occurrence of find literally; a null text stays null and a null replacement
	/// leaves the text as it is.
	/// </summary>
	public static string replaceAll(string src, string find, string repl)
	{
		if (src == null || string.IsNullOrEmpty(find) || repl == null) return src;
		return src.Replace(find, repl);
	}

	/// <summary>
	/// The entry with its left morpheme marked: "^in^spect" for "inspect" with "in-" and "-spect".
	/// The morpheme alone when the entry does not hold it. The flag (false at every caller) is not
	/// used.
	/// </summary>
	public static string getLeftMorXml(string entry, string leftMor, string rightMor, bool flag)
	{
		string left = trimMor(leftMor);
		int at = find(entry, left, 0);
		return at < 0 ? left : mark(entry, at, left.Length);
	}

	/// <summary>
	/// The entry with its right morpheme marked, searched after the left one.
	/// </summary>
	public static string getRightMorXml(string entry, string leftMor, string rightMor, bool flag)
	{
		string left = trimMor(leftMor), right = trimMor(rightMor);
		int from = find(entry, left, 0);
		int at = find(entry, right, from < 0 ? 0 : from + left.Length);
		return at < 0 ? right : mark(entry, at, right.Length);
	}

	// "in-" and "-spect" are written with hyphens that the entry does not hold.
	private static string trimMor(string mor)
	{
		return mor == null ? "" : mor.Trim().Trim('-');
	}

	private static int find(string entry, string mor, int from)
	{
		if (entry == null || mor.Length == 0 || from > entry.Length) return -1;
		return entry.IndexOf(mor, from, System.StringComparison.OrdinalIgnoreCase);
	}

	private static string mark(string entry, int at, int len)
	{
		return entry.Substring(0, at) + "^" + entry.Substring(at, len) + "^" + entry.Substring(at + len);
	}
}
