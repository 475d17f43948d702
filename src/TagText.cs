/*
 * Holds the values parsed from one TEXT line so the screen object and TagWriter can read them
 * back. The get... accessors supply defaults when a part was never set: font size DEFAULT_SIZE,
 * null colours, zero delays and CENTER alignment, so callers need not check for null. Each with...
 * or add... call sets one part and returns the same instance, so calls can be chained, for example
 * new TagText("Hi").withFont(30).withDelay(500).
 */
using System.Collections.Generic;
using Libs;

/// <summary>
/// Text tag: the text (^...^ spans in the strong colour) with its position, font, anchor, effects,
/// delay and layer. The with.../add... builders change this tag and return it.
/// </summary>
public class TagText : Tag
{
	/// <summary>
	/// May be null; isValid then returns false and TagWriter skips the tag.
	/// </summary>
	private string text;
	private Position position;
	private TagReader.Font font;
	/// <summary>
	/// Left null unless set; because getAlign turns null into CENTER, TagWriter cannot tell an
	/// explicit CENTER from a missing one and writes neither.
	/// </summary>
	private Halign align;
	/// <summary>
	/// Null until setEffectList or addEffect; setEffectList stores the caller's list itself, so a
	/// later addEffect appends to that same list.
	/// </summary>
	private List<Effect> effectList;
	private Delay delay;

	public TagText(string text)
	{
		this.text = text;
	}

	public string getText() { return text; }

	public void setPosition(Position position) { this.position = position; }

	public Position getPosition() { return position; }

	public TagText withPosition(Position position)
	{
		setPosition(position);
		return this;
	}

	public TagText withPosition(int x, int y)
	{
		return withPosition(new Position(x, y));
	}

	public void setFont(TagReader.Font font) { this.font = font; }

	public TagReader.Font getFont() { return font; }

	public TagText withFont(int size)
	{
		return withFont(size, null, null);
	}

	public TagText withFont(int size, string color)
	{
		return withFont(size, color, null);
	}

	public TagText withFont(int size, string color, string strongColor)
	{
		setFont(new TagReader.Font(size, color, strongColor));
		return this;
	}

	public int getFont_Size() { return font == null ? TagReader.Font.DEFAULT_SIZE : font.getSize(); }

	public string getFont_Color() { return font == null ? null : font.getColor(); }

	public string getFont_StrongColor() { return font == null ? null : font.getStrongColor(); }

	public void setAlign(Halign align) { this.align = align; }

	/** The horizontal anchor, CENTER when none was given. */
	public Halign getAlign() { return align ?? Halign.CENTER; }

	public TagText withAlign(Halign align)
	{
		setAlign(align);
		return this;
	}

	public void setEffectList(List<Effect> effectList) { this.effectList = effectList; }

	public List<Effect> getEffectList() { return effectList; }

	public TagText addEffect(EffectType type)
	{
		// Creates the list on the first added effect.
		if (effectList == null) effectList = new List<Effect>();
		effectList.Add(new Effect(type.getName()));
		return this;
	}

	public void setDelay(Delay delay) { this.delay = delay; }

	public Delay getDelay() { return delay; }

	public TagText withDelay(int start)
	{
		setDelay(new Delay(start));
		return this;
	}

	public TagText withDelay(int start, int end)
	{
		setDelay(new Delay(start, end));
		return this;
	}

	/// <summary>
	/// Zero when no delay was set; TagTextObject adds its show and hide effects only for values
	/// above zero, so zero means none.
	/// </summary>
	public int getDelay_Start() { return delay == null ? 0 : delay.getStart(); }

	public int getDelay_End() { return delay == null ? 0 : delay.getEnd(); }

	public TagText withLayer(Layer layer)
	{
		setLayer(layer);
		return this;
	}

	public override bool isValid()
	{
		return text != null;
	}
}
