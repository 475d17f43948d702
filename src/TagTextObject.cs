using System;
using System.Collections.Generic;
using Libs;
using UnityEngine;

/// <summary>
/// A text tag on the learning screen: its Label at the tag's place, in its font, ^...^ spans in
/// the strong colour, shown and hidden after its delays.
/// </summary>
public class TagTextObject : TagObject
{
	private TagText tagText;

	public override Tag getTag() { return tagText; }

	public override void release()
	{
		lock (lockObject)
		{
			base.release();
			tagText = null;
		}
	}

	public override List<Effect> pickEffectList() { return tagText == null ? null : tagText.getEffectList(); }

	public TagTextObject Init(TagText tagText, string pageName, DateTime pageStartTime)
	{
		this.tagText = tagText;
		string text = tagText.getText();
		if (text != null) text = StringUtils.SetColorTag(text, '^', tagText.getFont_StrongColor() ?? tagText.getFont_Color() ?? "white");
		setLabelFont(0, 0, JColor.get(tagText.getFont_Color(), JColor.WHITE), getRealFontSize(tagText.getFont_Size()), text, tagText.getAlign());
		Position position = tagText.getPosition() ?? new Position(500, 500);
		Util.SetLocalPosition(transform, getRealx(position.getX()), getRealy(position.getY()));
		if (tagText.getDelay_Start() > 0) Singleton<EffectManager>.Instance.AddEffect<ShowEffect>(gameObject).Init(text, tagText.getDelay_Start());
		if (tagText.getDelay_End() > 0) Singleton<EffectManager>.Instance.AddEffect<HidingEffect>(gameObject).Init(text, tagText.getDelay_End());
		return this;
	}
}
