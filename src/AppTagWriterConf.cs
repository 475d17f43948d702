using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// The app's parts shared by the script writers: page-id and variable names, the title bar and
/// the buttons, and the font the screen draws labels with.
/// </summary>
public static class AppTagWriterConf
{
	/// <summary>
	/// Resources path of the label font.
	/// </summary>
	public const string FONT_NAME = "fonts/default";

	private static readonly Layer LAYER_BUTTONS = new Layer(9);

	/// <summary>
	/// The entry as one page-id segment: spaces, brackets, stars, commas and "$" become "_", so
	/// "ice cream" gives "ice_cream".
	/// </summary>
	public static string entry2line(string entry)
	{
		return entry == null ? "" : Regex.Replace(entry.Trim(), @"[\s\[\]\*,$]+", "_");
	}

	/// <summary>
	/// Holds "pass" once the word's basic test is passed, "notpass" after a miss.
	/// </summary>
	public static string getEntryTestPassVar(string entry, int entryidx)
	{
		return "test.pass." + entry2line(entry) + "." + entryidx;
	}

	public static string getBasicTestWrongCntVar(string entry, int entryidx)
	{
		return "test.wrongcnt." + entry2line(entry) + "." + entryidx;
	}

	/// <summary>
	/// The learning points of the basic test.
	/// </summary>
	public static string getLPointVar()
	{
		return "lpoint";
	}

	public static string getStudycheckPageName()
	{
		return "studycheck";
	}

	/// <summary>
	/// The logo at the upper left and the title bar across the top with the title on it.
	/// </summary>
	public static List<Tag> getLogoAndBar(string title)
	{
		List<Tag> list = new List<Tag>();
		list.Add(new TagImage("sys_images/titlebar.png").withPosition(new Position(500, 40, 1000, 80, true)));
		list.Add(new TagImage("sys_images/logo.png").withPosition(70, 40));
		list.Add(new TagText(title).withPosition(500, 40).withFont(40, "white"));
		return list;
	}

	/// <summary>
	/// Longer choice labels get a smaller font so that they fit the cell.
	/// </summary>
	public static int getSizeOfQuizItem(string label)
	{
		int len = label == null ? 0 : label.Length;
		if (len <= 8) return 50;
		if (len <= 14) return 40;
		if (len <= 20) return 32;
		return 26;
	}

	/// <summary>
	/// The next button at the lower right, shown after delayMs and floating when the options float.
	/// </summary>
	public static List<Tag> getNextButton(TagWriterOptions options, string pageid, int delayMs)
	{
		TagImage button = makeButton("sys_images/nextbutton.png", 880, 900, pageid, delayMs);
		if (options != null && options.IsFloating()) button.addEffect(EffectType.FLOATING);
		return new List<Tag> { button };
	}

	/// <summary>
	/// The browse buttons at the middle of the left and right edges.
	/// </summary>
	public static List<Tag> getLeftButton(string pageid, int delayMs)
	{
		return new List<Tag> { makeButton("sys_images/leftbutton.png", 70, 500, pageid, delayMs) };
	}

	public static List<Tag> getRightButton(string pageid, int delayMs)
	{
		return new List<Tag> { makeButton("sys_images/rightbutton.png", 930, 500, pageid, delayMs) };
	}

	/// <summary>
	/// The close button at the upper right, drawn on layer n.
	/// </summary>
	public static List<Tag> getCloseButton(string pageid, int n)
	{
		TagImage button = makeButton("sys_images/closebutton.png", 950, 50, pageid, 0);
		button.setLayer(new Layer(n));
		return new List<Tag> { button };
	}

	/// <summary>
	/// The translation of a sentence on a dark band above the sentence box.
	/// </summary>
	public static List<Tag> getTranslation(string meaning)
	{
		List<Tag> list = new List<Tag>();
		list.Add(new TagImage("sys_images/bg_black_50.png").withPosition(new Position(500, 780, 1000, 80, true)));
		list.Add(new TagText(meaning).withPosition(500, 780).withFont(42, "white", "#FFFF00"));
		return list;
	}

	/// <summary>
	/// The sentence's audio under ID, moving to nextPageid when it ends, after the delay when one is
	/// given. With no audio the page moves on after that delay.
	/// </summary>
	public static List<Tag> makeMiddleSound(string audioUrl, string ID, string nextPageid, Delay delayOrNull, MenuTagWriterOptions options)
	{
		int start = delayOrNull == null ? 0 : delayOrNull.getStart();
		Tag tag;
		if (audioUrl != null && !options.isNoSound()) tag = new TagSound(audioUrl).withDelay(start).withStopNextPage(nextPageid);
		else tag = new TagAutoNextPage(nextPageid, start);
		tag.setID(ID);
		return new List<Tag> { tag };
	}

	private static TagImage makeButton(string path, int x, int y, string pageid, int delayMs)
	{
		TagImage button = new TagImage(path).withPosition(x, y).withClickPage(pageid).withClickMedia("sys_audios/effect_click.mp3").withLayer(LAYER_BUTTONS);
		if (delayMs > 0) button.withDelay(delayMs);
		return button;
	}
}
