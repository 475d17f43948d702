/// <summary>
/// String checks and parsing.
/// </summary>
public static class StringUtils
{
	/// <summary>Null, empty or only white space.</summary>
	public static bool isNullOrBlank(string str)
	{
		return str == null || str.Trim().Length == 0;
	}

	/// <summary>Not null and not only white space.</summary>
	public static bool isValid(string str)
	{
		return !isNullOrBlank(str);
	}

	/// <summary>The number in str, or dflt when there is none.</summary>
	public static int parseInt(string str, int dflt)
	{
		int v;
		return str != null && int.TryParse(str.Trim(), out v) ? v : dflt;
	}

	public static float parseFloat(string str, float dflt)
	{
		float v;
		return str != null && float.TryParse(str.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : dflt;
	}

	public static float parseFlo(string str, float dflt)
	{
		return parseFloat(str, dflt);
	}

	/// <summary>Every occurrence of from replaced by to.</summary>
	public static string replaceAll(string text, string from, string to)
	{
		return FlashXmlFunc.replaceAll(text, from, to);
	}

	/// <summary>Paints the spans between pairs of marker in color (rich text), e.g. "a ^b^" gives "a &lt;color=#FF0&gt;b&lt;/color&gt;".</summary>
	public static string SetColorTag(string text, char marker, string color)
	{
		if (text == null) return null;
		string[] parts = text.Split(marker);
		System.Text.StringBuilder sb = new System.Text.StringBuilder(parts[0]);
		for (int i = 1; i < parts.Length; i++)
		{
			bool open = i % 2 == 1 && i < parts.Length - 1;
			if (i % 2 == 1) sb.Append(open ? "<color=" + color + ">" : marker.ToString());
			else sb.Append("</color>");
			sb.Append(parts[i]);
		}
		return sb.ToString();
	}
}
