/// <summary>
/// An item of a menu. Its own text "title|image|audio" is read into title, image and audio by
/// Parsing; an empty part keeps what was there.
/// </summary>
public class MenuItem
{
	/// <summary>
	/// Filled either by the second constructor or by Parsing from text.
	/// </summary>
	private string title;
	private string image;
	private string audio;
	private string text;
	private SubType subtype;

	/// <summary>
	/// Sets only subtype and text; menuType stays null, so haveYoutube returns false and the key,
	/// name, ver and styles stay null.
	/// </summary>
	public MenuItem(SubType subtype, string text)
	{
		this.subtype = subtype;
		this.text = text;
	}

	private MenuType menuType;
	private MenuKey menuKey;
	private string name;
	private int? ver;
	private string styles;
	private object source;

	/// <summary>
	/// Leaves subtype null, so getSubtype returns null for items built here.
	/// </summary>
	public MenuItem(MenuType menuType, MenuKey menuKey, string title, string text, string image, string audio,
		string name, int? ver, string styles)
	{
		this.menuType = menuType;
		this.menuKey = menuKey;
		this.title = title;
		this.text = text;
		this.image = image;
		this.audio = audio;
		this.name = name;
		this.ver = ver;
		this.styles = styles;
	}

	/// <summary>Attaches the result the item was made from.</summary>
	public MenuItem withObject(object source)
	{
		this.source = source;
		return this;
	}

	public MenuType getMenuType() { return menuType; }

	public MenuKey getMenuKey() { return menuKey; }

	/// <summary>
	/// A missing key gives null instead of an exception; toString then prints it as empty.
	/// </summary>
	public string getMenuKeyString() { return menuKey?.getValue(); }

	public bool haveYoutube() { return menuType != null && menuType.haveYoutube(); }

	public string getName() { return name; }

	public string getStyles() { return styles; }

	public int? getVer() { return ver; }

	public string toString() { return "MenuItem[type=" + menuType + ", key=" + getMenuKeyString() + ", title=" + title + "]"; }

	/// <summary>
	/// For "Apple|fruit.png|" only title and image change and the empty third part keeps audio;
	/// "|x.png" keeps the title. Parts after the third are ignored, and a null text changes
	/// nothing.
	/// </summary>
	public void Parsing()
	{
		if (text == null) return;
		string[] parts = text.Split('|');
		if (parts.Length > 0 && parts[0].Trim().Length > 0) title = parts[0].Trim();
		if (parts.Length > 1 && parts[1].Trim().Length > 0) image = parts[1].Trim();
		if (parts.Length > 2 && parts[2].Trim().Length > 0) audio = parts[2].Trim();
	}

	public string getTitle() { return title; }

	public string getImage() { return image; }

	public string getAudio() { return audio; }

	public bool hasAudio() { return !string.IsNullOrEmpty(audio); }

	public string getText() { return text; }

	public SubType getSubtype() { return subtype; }
}
