/*
 * Turns one TEXT line into a TagText: the root becomes the text and each optional value is parsed
 * and applied only when present, so missing ones keep the TagText defaults.
 */
using System.Collections.Generic;

public class TagTextReader : TagReader
{

	public TagTextReader(string root)
		: base(root)
	{
	}

	public override string getTagName()
	{
		return "TEXT";
	}

	/// <summary>
	/// The whole root is the text, commas included; the other values are applied when present.
	/// </summary>
	public override Tag loadTag()
	{
		TagText tag = new TagText(root);
		string id = getValue("ID");
		string bindID = getValue("BIND_ID");
		Position position = makePosition(getValue("POSITION"));
		Font font = makeFont(getValue("FONT"));
		// Only the horizontal part of the parsed alignment is kept; any vertical part is dropped.
		Libs.Align align = makeAlign(getValue("ALIGN"));
		List<Effect> effectList = makeEffectList(getValueList("EFFECT"));
		Delay delay = makeDelay(getValue("DELAY"));
		Layer layer = makeLayer(getValue("LAYER"));

		if (id != null) tag.setID(id);
		if (bindID != null) tag.setBindID(bindID);
		if (position != null) tag.setPosition(position);
		if (font != null) tag.setFont(font);
		if (align != null) tag.setAlign(align.getHalign());
		if (effectList != null) tag.setEffectList(effectList);
		if (delay != null) tag.setDelay(delay);
		if (layer != null) tag.setLayer(layer);

		// Marks the reader as done once the tag is built.
		loaded = true;

		return tag;
	}
}
