using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays text out in lines of a width in the 0..1000 space, a character taking half the font size.
/// A line holding a ^…^ span is drawn in the strong colour, the others in the normal one; the
/// marks themselves are dropped.
/// </summary>
public class TortevioString
{
	private int fontSize;
	private string color;
	private string strongColor;
	private int lineWidth = 1000;

	public TortevioString(int fontSize, string color, string strongColor)
	{
		this.fontSize = fontSize;
		this.color = color;
		this.strongColor = strongColor;
	}

	public void setLineWidth(int width)
	{
		this.lineWidth = width;
	}

	public List<TortevioFont> setString(string text)
	{
		List<TortevioFont> fonts = new List<TortevioFont>();
		if (text == null) return fonts;
		int maxLen = System.Math.Max(1, lineWidth * 2 / System.Math.Max(1, fontSize));
		bool strong = false;
		foreach (string line in StringCutter.splits(text, maxLen))
		{
			// A span may run over several lines; the line where it opens or closes is strong too.
			bool lineStrong = strong || line.IndexOf('^') >= 0;
			foreach (char c in line) if (c == '^') strong = !strong;
			fonts.Add(new TortevioFont(line.Replace("^", ""), Libs.JColor.get(lineStrong ? strongColor : color)));
		}
		return fonts;
	}
}
