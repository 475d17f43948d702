using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Reads one tag of a script: the tag line "NAME root" and the indented "NAME value" property
/// lines under it. Parts of a value are comma-separated. Every getValue.../make... gives null for
/// an absent value, except those with a DefaultInt and getValueBoolean (false).
/// </summary>
public abstract class TagReader
{
	public const char SEPARATOR = ',';

	protected string root;
	protected bool loaded = false;
	private List<Property> properties = new List<Property>();

	protected TagReader(string root)
	{
		this.root = root;
	}

	public abstract string getTagName();

	public abstract Tag loadTag();

	/** The reader for a tag line, by its first word; null when no reader knows it. */
	public static TagReader makeInstance(string line)
	{
		int idx = line.IndexOfAny(new char[] { ' ', '\t' });
		string name = idx < 0 ? line : line.Substring(0, idx);
		string root = idx < 0 ? null : line.Substring(idx + 1);
		switch (name)
		{
			case "IMAGE": return new TagImageReader(root);
			case "TEXT": return new TagTextReader(root);
			case "SOUND": return new TagSoundReader(root);
			case "SETVAR": return new TagSetVarReader(root);
			case "COMMAND": return new TagCommandReader(root);
			case "AUTO_NEXT_PAGE": return new TagAutoNextPageReader(root);
			case "CONFIG": return new TagConfigReader(root);
			case "MOVIE": return new TagMovieReader(root);
		}
		return null;
	}

	/** Adds an indented "NAME value" line; a blank line adds nothing. */
	public void addProperty(string line)
	{
		line = line.Trim();
		if (line.Length == 0) return;
		int idx = line.IndexOfAny(new char[] { ' ', '\t' });
		if (idx < 0) properties.Add(new Property(line, ""));
		else properties.Add(new Property(line.Substring(0, idx), line.Substring(idx + 1).TrimStart()));
	}

	public bool isLoaded() { return loaded; }

	public string getRoot() { return root; }

	public string getRoot(int idx) { return getSubValue(toSubValues(root), idx); }

	public string[] toSubValues(string value)
	{
		if (value == null) return null;
		string[] parts = value.Split(SEPARATOR);
		for (int i = 0; i < parts.Length; i++) parts[i] = parts[i].Trim();
		return parts;
	}

	public string getSubValue(string[] parts, int idx)
	{
		return parts != null && idx >= 0 && idx < parts.Length ? parts[idx] : null;
	}

	public int getSubValueInt(string[] parts, int idx, DefaultInt def)
	{
		int v;
		return int.TryParse(getSubValue(parts, idx), out v) ? v : (int)def;
	}

	/** The first value of the property, or null. */
	public string getValue(string name)
	{
		foreach (Property p in properties)
		{
			if (p.getName() == name) return p.getValue();
		}
		return null;
	}

	public string getValue(string name, int idx)
	{
		return getSubValue(toSubValues(getValue(name)), idx);
	}

	public int getValueInt(string name, DefaultInt def)
	{
		return getValueInt(name, 0, def);
	}

	public int getValueInt(string name, int idx, DefaultInt def)
	{
		return getSubValueInt(toSubValues(getValue(name)), idx, def);
	}

	public float? getValueFloat(string name, DefaultInt def)
	{
		float v;
		return float.TryParse(getValue(name), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : (float)def;
	}

	/** True only for "true" (any case). */
	public bool getValueBoolean(string name)
	{
		string v = getValue(name);
		return v != null && v.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
	}

	/** Every value of a property that may repeat, or null. */
	public List<string> getValueList(string name)
	{
		List<string> list = null;
		foreach (Property p in properties)
		{
			if (p.getName() != name) continue;
			if (list == null) list = new List<string>();
			list.Add(p.getValue());
		}
		return list;
	}

	/// <summary>
	/// The files of a value. A part that is only a number is the frame of the sprite path before
	/// it ("a.spr,4" stays one path).
	/// </summary>
	public string[] makeList(string value)
	{
		string[] parts = toSubValues(value);
		if (parts == null) return null;
		List<string> list = new List<string>();
		int n;
		foreach (string part in parts)
		{
			if (list.Count > 0 && int.TryParse(part, out n)) list[list.Count - 1] += SEPARATOR + part;
			else if (part.Length > 0) list.Add(part);
		}
		return list.ToArray();
	}

	public string makeFirst(string value)
	{
		return getSubValue(toSubValues(value), 0);
	}

	/** "HALIGN[,VALIGN]", e.g. "RIGHT,MIDDLE". */
	public Libs.Align makeAlign(string value)
	{
		string[] parts = toSubValues(value);
		if (parts == null) return null;
		Libs.Halign h = Libs.Halign.valueOf(getSubValue(parts, 0));
		Libs.Valign v = Libs.Valign.valueOf(getSubValue(parts, 1));
		return h == null && v == null ? null : new Libs.Align(h, v);
	}

	/** "pageid[,delay[,group]]". */
	public NextPage makeNextPage(string value)
	{
		string[] parts = toSubValues(value);
		string pageid = getSubValue(parts, 0);
		if (pageid == null || pageid.Length == 0) return null;
		return new NextPage(pageid, getSubValueInt(parts, 1, DefaultInt.ZERO), getSubValue(parts, 2));
	}

	/** "var,SIGN,value[,error message]". */
	public Condition makeCondition(string value)
	{
		string[] parts = toSubValues(value);
		ConditionSign sign;
		if (parts == null || parts.Length < 3 || !Enum.TryParse(parts[1], true, out sign)) return null;
		return new Condition(parts[0], sign, parts[2], getSubValue(parts, 3));
	}

	/** One SetVar per "var,value[,value2]". */
	public List<SetVar> makeClickSetvarList(List<string> values)
	{
		if (values == null) return null;
		List<SetVar> list = new List<SetVar>();
		foreach (string value in values)
		{
			string[] parts = toSubValues(value);
			list.Add(new SetVar(parts[0], getSubValue(parts, 1), getSubValue(parts, 2)));
		}
		return list;
	}

	/** "start[,end]" in ms. */
	public Delay makeDelay(string value)
	{
		string[] parts = toSubValues(value);
		if (parts == null) return null;
		return new Delay(getSubValueInt(parts, 0, DefaultInt.ZERO), getSubValueInt(parts, 1, DefaultInt.ZERO));
	}

	/** "TYPE[,filename[,filenameAll]]". */
	public Extension makeExtension(string value)
	{
		string[] parts = toSubValues(value);
		ExtensionType type = ExtensionType.valueOf(getSubValue(parts, 0));
		return type == null ? null : new Extension(type, getSubValue(parts, 1), getSubValue(parts, 2));
	}

	public List<Effect> makeEffectList(List<string> values)
	{
		if (values == null) return null;
		List<Effect> list = new List<Effect>();
		foreach (string value in values) list.Add(new Effect(value));
		return list;
	}

	/** "size[,color[,strongColor]]". */
	public Font makeFont(string value)
	{
		string[] parts = toSubValues(value);
		if (parts == null) return null;
		return new Font(getSubValueInt(parts, 0, DefaultInt.ZERO), getSubValue(parts, 1), getSubValue(parts, 2));
	}

	public List<Group> makeGroupList(List<string> values)
	{
		if (values == null) return null;
		List<Group> list = new List<Group>();
		foreach (string value in values) list.Add(new Group(value.Trim()));
		return list;
	}

	/** "x,y,text", or the text alone; the text may hold commas. */
	public Label makeLabel(string value)
	{
		if (value == null) return null;
		string[] parts = value.Split(new char[] { SEPARATOR }, 3);
		int x, y;
		if (parts.Length == 3 && int.TryParse(parts[0], out x) && int.TryParse(parts[1], out y))
			return new Label(parts[2], x, y);
		return new Label(value, 0, 0);
	}

	public Layer makeLayer(string value)
	{
		int n;
		return int.TryParse(makeFirst(value), out n) ? new Layer(n) : null;
	}

	/** "text[,title]". */
	public TextTitle makeTextTitle(string value)
	{
		string[] parts = toSubValues(value);
		if (parts == null) return null;
		return new TextTitle(parts[0], getSubValue(parts, 1));
	}

	/** "x,y" or "x,y,w,h[,true]" (true stretches to the box). */
	public Position makePosition(string value)
	{
		string[] parts = toSubValues(value);
		if (parts == null) return null;
		int x = getSubValueInt(parts, 0, DefaultInt.ZERO), y = getSubValueInt(parts, 1, DefaultInt.ZERO);
		if (parts.Length < 4) return new Position(x, y);
		bool full = "true".Equals(getSubValue(parts, 4), StringComparison.OrdinalIgnoreCase);
		return new Position(x, y, getSubValueInt(parts, 2, DefaultInt.ZERO), getSubValueInt(parts, 3, DefaultInt.ZERO), full);
	}

	/** "pageid[,var,SIGN,value]". */
	public AutoPassPage makeAutoPassPage(string value)
	{
		string[] parts = toSubValues(value);
		if (parts == null || parts[0].Length == 0) return null;
		int idx = value.IndexOf(SEPARATOR);
		return new AutoPassPage(parts[0], idx < 0 ? null : makeCondition(value.Substring(idx + 1)));
	}

	/// <summary>
	/// A script font: size, colour and the colour of ^...^ spans. Nested so that it does not
	/// hide UnityEngine.Font.
	/// </summary>
	public class Font
	{
		public const int DEFAULT_SIZE = 40;

		private int size;
		private string color;
		private string strongColor;

		public Font(int size, string color, string strongColor)
		{
			this.size = size;
			this.color = color;
			this.strongColor = strongColor;
		}

		public int getSize() { return size; }

		public string getColor() { return color; }

		public string getStrongColor() { return strongColor; }
	}
}
