using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Composes a slide's text onto an image: the target shows the background sprite, a "Text" child holds the text split
/// at the style's line breaks, and the target is sized to fit the text.
/// </summary>
public static class ImageComposeUtils
{
	private const int FONT_SIZE = 40;

	// Average glyph width and line height as parts of the font size.
	private const float GLYPH_WIDTH = 0.6f;

	private const float LINE_HEIGHT = 1.5f;

	public static ImageComposeResult compose(Image target, int? version, Sprite bg, string text, SlideStyles style)
	{
		if (target == null)
		{
			return new ImageComposeResult(ResultCode.ERROR, null, "No image to compose the text onto.");
		}
		string[] lines = (text ?? "").Split(new string[1] { style.getNewLine() }, StringSplitOptions.None);
		Transform child = target.transform.Find("Text");
		Text label = (child != null) ? child.GetComponent<Text>() : null;
		if (label == null)
		{
			label = new GameObject("Text").AddComponent<Text>();
			label.transform.SetParent(target.transform);
		}
		int longest = 0;
		foreach (string line in lines)
		{
			longest = Math.Max(longest, line.Trim().Length);
		}
		target.sprite = bg;
		label.text = string.Join("\n", lines);
		label.fontSize = FONT_SIZE;
		label.alignment = TextAnchor.MiddleCenter;
		// One font size of margin on every side.
		Vector2 area = new Vector2((longest * GLYPH_WIDTH + 2) * FONT_SIZE, (lines.Length * LINE_HEIGHT + 2) * FONT_SIZE);
		target.rectTransform.sizeDelta = area;
		label.rectTransform.sizeDelta = area;
		target.gameObject.SetActive(true);
		return new ImageComposeResult(ResultCode.COMPOSED, target.gameObject, null);
	}
}
