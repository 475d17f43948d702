/*
 * Holds everything a script's IMAGE tag sets for one image, for the learning screen's image object
 * to read back. Paths are appended in order and looked up by index, and an index out of range
 * gives null rather than throwing. Single settings stay null until set, while the click sound,
 * click variable and effect lists are only created on their first add, so their getters can return
 * null. Accessors with an underscore in the name turn a missing setting into a default or null,
 * and each with... method sets one value and returns the same tag so calls can be chained.
 */
using System.Collections.Generic;
using Libs;
using UnityEngine;

/// <summary>
/// Image tag: one or more image paths (the second is the state after a click) and how the image
/// shows and reacts. The with.../add... builders change this tag and return it.
/// </summary>
public class TagImage : Tag
{
	public TagSound PairSound = null;

	/* loaded or not */
	public bool Loaded = false;

	/// <summary>
	/// Tag.clone is not overridden here, so a copy shares this list and every other list field with
	/// the original: adding a path to one shows in both.
	/// </summary>
	private List<ImagePath> imagePaths = new List<ImagePath>();
	private Align align;
	private float? angle;
	private int border;
	private NextPage clickPage;
	private List<string> clickMedias;
	private Condition clickable;
	private List<SetVar> clickSetVars;
	private bool selected;
	private Delay delay;
	private Extension extension;
	private string inputMode;
	private NextPage inputNextPage;
	private List<Effect> effectList;
	private TagReader.Font font;
	private List<Group> groupList;
	private Label label;
	private Align labelAlign;
	private NextPage mediaNextPage;
	private MsgBox msgbox;
	private Position position;
	private Vector2 revisionPos = Vector2.zero;
	private bool etyArrow;

	/// <summary>
	/// A null array adds nothing; each entry of a non-null array, null entries included, is passed
	/// to addImagePath in order.
	/// </summary>
	public TagImage(params string[] paths)
	{
		if (paths != null)
		{
			foreach (string path in paths) addImagePath(path);
		}
	}

	public void addImagePath(string path)
	{
		imagePaths.Add(new ImagePath(path));
	}

	public List<ImagePath> getImagePaths() { return imagePaths; }

	/** The idx-th path, or null when there is none. */
	public ImagePath getImagePath(int idx)
	{
		// For example, with one path getImagePath(1) is null and isValid(1) is false, the same as
		// for a negative index.
		return idx >= 0 && idx < imagePaths.Count ? imagePaths[idx] : null;
	}

	public bool isValid(int idx)
	{
		return getImagePath(idx) != null;
	}

	public override bool isValid()
	{
		// A tag with no path is not valid, whatever else is set on it.
		return imagePaths.Count > 0;
	}

	public void setAlign(Align align) { this.align = align; }

	public Align getAlign() { return align; }

	public TagImage withAlign(Halign h, Valign v)
	{
		setAlign(new Align(h, v));
		return this;
	}

	/// <summary>
	/// With no Align set, the image is placed centred and middle; a set Align answers for both
	/// axes.
	/// </summary>
	public Halign getAlign_Halign() { return align == null ? Halign.CENTER : align.getHalign(); }

	public Valign getAlign_Valign() { return align == null ? Valign.MIDDLE : align.getValign(); }

	public void setAngle(float? angle) { this.angle = angle; }

	public float? getAngle() { return angle; }

	public void setBorder(int border) { this.border = border; }

	public int getBorder() { return border; }

	public TagImage withBorder(int border)
	{
		setBorder(border);
		return this;
	}

	public void setClickPage(NextPage clickPage) { this.clickPage = clickPage; }

	public void setClickPage(string pageid) { setClickPage(new NextPage(pageid)); }

	public NextPage getClickPage() { return clickPage; }

	public TagImage withClickPage(NextPage clickPage)
	{
		setClickPage(clickPage);
		return this;
	}

	public TagImage withClickPage(string pageid)
	{
		setClickPage(pageid);
		return this;
	}

	/// <summary>
	/// The array is copied into a new list, which replaces any sounds added before.
	/// </summary>
	public void setClickMedias(string[] medias) { clickMedias = new List<string>(medias); }

	/** The click sounds, or null when there is none. */
	public List<string> getClickMedias() { return clickMedias; }

	public void addClickMedia(string url)
	{
		if (clickMedias == null) clickMedias = new List<string>();
		clickMedias.Add(url);
	}

	public TagImage withClickMedia(string url)
	{
		addClickMedia(url);
		return this;
	}

	/// <summary>
	/// Counts 0 while the list has never been made, so getClickMedia can be called before any add
	/// and just gives null.
	/// </summary>
	public int getClickMediaSize() { return clickMedias == null ? 0 : clickMedias.Count; }

	public string getClickMedia(int idx)
	{
		return idx >= 0 && idx < getClickMediaSize() ? clickMedias[idx] : null;
	}

	public void setClickable(Condition clickable) { this.clickable = clickable; }

	public void setClickable(string var, ConditionSign sign, string value)
	{
		setClickable(new Condition(var, sign, value));
	}

	public Condition getClickable() { return clickable; }

	public string getClickableError() { return clickable == null ? null : clickable.getError(); }

	public void setClickSetVars(List<SetVar> setVars) { clickSetVars = setVars; }

	public void addClickSetvar(string var, string value)
	{
		if (clickSetVars == null) clickSetVars = new List<SetVar>();
		// The third field is left null, as for a script "var,value" line that has no second value.
		clickSetVars.Add(new SetVar(var, value, null));
	}

	public List<SetVar> getClickSetVars() { return clickSetVars; }

	public void setSelected(bool selected) { this.selected = selected; }

	public bool getSelected() { return selected; }

	public void setDelay(Delay delay) { this.delay = delay; }

	public Delay getDelay() { return delay; }

	public TagImage withDelay(int start)
	{
		setDelay(new Delay(start));
		return this;
	}

	/** For delays scaled by a rate; the ms are rounded down. */
	public TagImage withDelay(double start)
	{
		// The cast drops the fraction, so a scaled delay of 1499.9 ms becomes 1499.
		return withDelay((int)start);
	}

	public int getDelay_Start() { return delay == null ? 0 : delay.getStart(); }

	public int getDelay_End() { return delay == null ? 0 : delay.getEnd(); }

	public void setExtension(Extension extension) { this.extension = extension; }

	public Extension getExtension() { return extension; }

	public TagImage withExtension(Extension extension)
	{
		setExtension(extension);
		return this;
	}

	public void setInputMode(string inputMode) { this.inputMode = inputMode; }

	public string getInputMode() { return inputMode; }

	public void setInputNextPage(NextPage inputNextPage) { this.inputNextPage = inputNextPage; }

	public NextPage getInputNextPage() { return inputNextPage; }

	public void setEffectList(List<Effect> effectList) { this.effectList = effectList; }

	public List<Effect> getEffectList() { return effectList; }

	public TagImage addEffect(EffectType type)
	{
		if (effectList == null) effectList = new List<Effect>();
		// The effect is kept by the type's name, so later readers see the same Effect form the
		// script reader builds from text.
		effectList.Add(new Effect(type.getName()));
		return this;
	}

	public void setFont(TagReader.Font font) { this.font = font; }

	public void setFont(int size, string color) { setFont(new TagReader.Font(size, color, null)); }

	public TagImage withFont(int size, string color, string strongColor)
	{
		setFont(new TagReader.Font(size, color, strongColor));
		return this;
	}

	public TagReader.Font getFont() { return font; }

	/// <summary>
	/// Without a font the size is TagReader.Font.DEFAULT_SIZE, 40; the colour getter below gives
	/// null instead.
	/// </summary>
	public int getFont_Size() { return font == null ? TagReader.Font.DEFAULT_SIZE : font.getSize(); }

	public string getFont_Color() { return font == null ? null : font.getColor(); }

	public TagImage withGroupList(List<Group> groupList)
	{
		this.groupList = groupList;
		return this;
	}

	public Group getGroup(int idx)
	{
		return groupList != null && idx >= 0 && idx < groupList.Count ? groupList[idx] : null;
	}

	public void setLabel(Label label) { this.label = label; }

	/// <summary>
	/// Text set this way sits at offset 0,0, the same place makeLabel gives a label written without
	/// coordinates.
	/// </summary>
	public void setLabel(string text) { setLabel(new Label(text, 0, 0)); }

	public TagImage withLabel(string text)
	{
		setLabel(text);
		return this;
	}

	public Label getLabel() { return label; }

	public string getLabel_Text() { return label == null ? null : label.getText(); }

	public int getLabel_X() { return label == null ? 0 : label.getX(); }

	public int getLabel_Y() { return label == null ? 0 : label.getY(); }

	public void setLabelAlign(Align labelAlign) { this.labelAlign = labelAlign; }

	public Halign getLabelAlign_halign() { return labelAlign == null ? Halign.CENTER : labelAlign.getHalign(); }

	public TagImage withLayer(Layer layer)
	{
		setLayer(layer);
		return this;
	}

	public void setMediaNextPage(NextPage mediaNextPage) { this.mediaNextPage = mediaNextPage; }

	public NextPage getMediaNextPage() { return mediaNextPage; }

	/** The script's MSGBOX is read as a TextTitle; the image keeps it as a MsgBox. */
	public void setMsgbox(TextTitle msgbox)
	{
		// Only the text and title are copied into a new MsgBox; passing null clears a box set
		// before.
		this.msgbox = msgbox == null ? null : new MsgBox(msgbox.getText(), msgbox.getTitle());
	}

	public MsgBox getMsgbox() { return msgbox; }

	public void setPosition(Position position) { this.position = position; }

	public Position getPosition() { return position; }

	public TagImage withPosition(Position position)
	{
		setPosition(position);
		return this;
	}

	public TagImage withPosition(int x, int y)
	{
		return withPosition(new Position(x, y));
	}

	/** Offset added after alignment; no script property sets it, so it stays zero. */
	public Vector2 getRevisionPos() { return revisionPos; }

	/** Whether the etymology box draws its arrows; no script property sets it. */
	public bool getEtyArrow() { return etyArrow; }

	public override string ToString()
	{
		List<string> paths = new List<string>();
		foreach (ImagePath p in imagePaths) paths.Add(p.getPath());
		// A null ID prints as nothing, so two paths and no id give "TagImage [paths=a.png,b.png,
		// id=]".
		return "TagImage [paths=" + string.Join(",", paths) + ", id=" + ID + "]";
	}
}
