/// <summary>
/// Base class for the page generators: a subclass returns its page script from toGenInternal. The
/// text is cached in genstring; getGenstring builds it lazily, and toGen rebuilds it. The first
/// page id is the text between the first "[" and the next "]". The skip-to id is the first
/// bracketed id ending in "*", star included, so "[close*]" gives "close*". symbol2real replaces
/// the next and skip-to placeholders with real ids. getVx and getVy scale 1280x720 coordinates to
/// 0..1000, so x 640 gives 500. toEnglishOnlyFileName keeps letters, digits and spaces, lowercases
/// the result, and turns spaces into underscores.
/// </summary>
public abstract class DataGenerator
{
	public const string lineSeparator = "\r\n";
	protected string genstring;
	protected string skipto_pageid;
	public abstract string toGenInternal();

	public string getFirstPageid()
	{
		int start = getGenstring().IndexOf("[");
		int end = getGenstring().IndexOf("]", start + 1);
		if (start >= 0 && end >= 0) return getGenstring().Substring(start + 1, (end - (start + 1)));
		return null;
	}
	public string findFirstSkiptoPageid()
	{
		if (getGenstring() != null)
		{
			int end = getGenstring().IndexOf("*]");
			int start = (end >= 0 ? getGenstring().LastIndexOf("[", end) : -1);
			if (start >= 0 && end >= 0) return getGenstring().Substring(start + 1, ((end + 1) - (start + 1)));
		}
		return null;
	}

	public string getSkiptoPageid()
	{
		return skipto_pageid;
	}
	public void setSkiptoPageid(string skipto_pageid)
	{
		this.skipto_pageid = skipto_pageid;
	}

	public string getGenstring()
	{
		if (genstring == null) genstring = toGen();
		return genstring;
	}
	public string toGen()
	{
		genstring = toGenInternal();
		return genstring;
	}
	public string symbol2real(string next_pageid, string skipto_pageid)
	{
		string outstr = getGenstring();
		if (outstr == null) return outstr;
		if (next_pageid != null) outstr = FlashXmlFunc.replaceAll(outstr, "$PAGEID_NEXT_SYMBOL$", next_pageid);
		if (skipto_pageid != null) outstr = FlashXmlFunc.replaceAll(outstr, "$PAGEID_SKIPTO_SYMBOL$", skipto_pageid);
		return outstr;
	}
	public string toString()
	{
		return toGen();
	}

	public static int getVx(int x)
	{
		return x * 1000 / 1280;
	}
	public static int getVy(int y)
	{
		return y * 1000 / 720;
	}

	public bool isValid(string str)
	{
		return str != null && !str.Trim().Equals("");
	}
	public static string toEnglishOnlyFileName(string str)
	{
		str = System.Text.RegularExpressions.Regex.Replace(str, "[^A-Z a-z0-9]", "");
		str = System.Text.RegularExpressions.Regex.Replace(str, "[ ]", "_").ToLower();
		return str;
	}
}
