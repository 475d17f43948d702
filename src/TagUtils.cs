/// <summary>
/// Reads the text between &lt;tag&gt; and &lt;/tag&gt; of a flat XML reply.
/// </summary>
public static class TagUtils
{
	/// <summary>Throws TagParseException when the element is missing.</summary>
	public static string getInside(string xml, JTag tag)
	{
		int start = xml.IndexOf(tag.getStart());
		int end = start < 0 ? -1 : xml.IndexOf(tag.getEnd(), start);
		if (end < 0) {
			throw new TagParseException("No " + tag.getStart() + " element.");
		}
		start += tag.getStart().Length;
		return xml.Substring(start, end - start);
	}

	/// <summary>Null when the element is missing.</summary>
	public static string getInsideString(string xml, JTag tag)
	{
		try {
			return getInside(xml, tag);
		} catch (TagParseException) {
			return null;
		}
	}

	/// <summary>The default when the element is missing or not a number.</summary>
	public static int getInsideInt(string xml, JTag tag, int def)
	{
		int value;
		string str = getInsideString(xml, tag);
		return str != null && int.TryParse(str.Trim(), out value) ? value : def;
	}

	/// <summary>"true" or "y" in any case; false otherwise or when missing.</summary>
	public static bool getInsideBoolean(string xml, JTag tag)
	{
		string str = getInsideString(xml, tag);
		if (str == null) return false;
		str = str.Trim().ToLower();
		return str.Equals("true") || str.Equals("y");
	}
}
