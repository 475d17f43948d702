using Libs;
using System;
using System.Collections.Generic;

/// <summary>
/// A slide's text styles, written as "name: value" pairs split by ';', e.g.
/// "newline: &lt;br/&gt;; textbg: images/note_bg.png; valign: BOTTOM". A missing or unknown value takes the default:
/// newline "&lt;br&gt;", no text background, MIDDLE.
/// </summary>
public class SlideStyles
{
	private Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

	private Valign valign;

	public SlideStyles(string styles)
	{
		foreach (string part in (styles ?? "").Split(';'))
		{
			int num = part.IndexOf(':');
			if (num > 0)
			{
				values[part.Substring(0, num).Trim()] = part.Substring(num + 1).Trim();
			}
		}
		valign = Valign.valueOf(get("valign", "")) ?? Valign.MIDDLE;
	}

	private string get(string name, string dflt)
	{
		return values.TryGetValue(name, out string value) && value != "" ? value : dflt;
	}

	public string getNewLine()
	{
		return get("newline", "<br>");
	}

	/// <summary>
	/// The text background's path with its extension, or "" for none.
	/// </summary>
	public string getTextBg()
	{
		return get("textbg", "");
	}

	public Valign getValign()
	{
		return valign;
	}

	public void setValign(Valign valign)
	{
		this.valign = valign;
	}
}
