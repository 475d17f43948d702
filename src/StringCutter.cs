using System.Collections.Generic;

/// <summary>
/// Cuts display text into lines at spaces.
/// </summary>
public static class StringCutter
{
	/// <summary>
	/// Text of at most maxLen characters comes back as one line; longer text is cut in two at the
	/// space nearest its middle (at the middle when it has none). Null gives null.
	/// </summary>
	public static List<string> cutInHalfIfLong(string text, int maxLen)
	{
		if (text == null) return null;
		text = text.Trim();
		if (text.Length <= maxLen) return new List<string> { text };
		int mid = text.Length / 2, cut = -1;
		for (int d = 0; d <= mid && cut < 0; d++)
		{
			if (mid - d > 0 && text[mid - d] == ' ') cut = mid - d;
			else if (mid + d < text.Length - 1 && text[mid + d] == ' ') cut = mid + d;
		}
		if (cut < 0) cut = mid;
		return new List<string> { text.Substring(0, cut).Trim(), text.Substring(cut).Trim() };
	}

	/// <summary>
	/// Wraps text into lines of at most maxLen characters, breaking at spaces; a word longer than
	/// maxLen is broken inside. Null or blank text gives an empty list.
	/// </summary>
	public static List<string> splits(string text, int maxLen)
	{
		List<string> lines = new List<string>();
		if (text == null) return lines;
		string line = "";
		foreach (string w in text.Split(new char[] { ' ', '\t', '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			string word = w;
			if (line.Length > 0 && line.Length + 1 + word.Length <= maxLen)
			{
				line += " " + word;
				continue;
			}
			if (line.Length > 0) lines.Add(line);
			while (word.Length > maxLen)
			{
				lines.Add(word.Substring(0, maxLen));
				word = word.Substring(maxLen);
			}
			line = word;
		}
		if (line.Length > 0) lines.Add(line);
		return lines;
	}
}
