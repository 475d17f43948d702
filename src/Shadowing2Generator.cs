/*
 * Builds a shadowing lesson script: for each menu item it emits an intro page with listen,
 * shadowing, record, play, optional save and navigation buttons, then a start page, up to three
 * alternating listen/speak rounds, an end page and a final page, all collected into one
 * TagDorlebex and written out by TagWriter. Page ids come from getPageid, so every cross-page jump
 * and wrap-around is computed there. Element ids (the SID_ constants and the record-round ids) are
 * shared across pages so that each later page can remove what an earlier one drew via addDelete.
 * TalkBox, TalkBoxResult and TalkIconBox lay out chat bubbles onto fixed-height slides.
 */
using System.Collections.Generic;
using Libs;
using UnityEngine;
public class Shadowing2Generator : DataGenerator
{
	public const int NOTICE_FONT_SIZE = 50;

	public const int MIDDLE_X = 345;

	public const int NEXT_BUTTON_X = 880;

	public const int NEXT_BUTTON_Y = 880;

	public const int PREV_BUTTON_X = 120;

	public const int PREV_BUTTON_Y = 880;

	public const int SENTENCE_Y = 800;
	public const int SPEAK_Y = 500;

	private static readonly Layer LAYER_IMAGE = new Layer(1);
	private static readonly Layer LAYER_BACKGROUND = new Layer(3);
	private static readonly Layer LAYER_NOTICE = new Layer(4);
	private static readonly Layer LAYER_SENTENCE_BG = new Layer(5);
	private static readonly Layer LAYER_SENTENCE = new Layer(7);
	private static readonly Layer LAYER_BUTTONS = new Layer(9);



	private MenuTagWriterOptions options;
	private Menu menu;
	private List<MenuItem> menuItems;

	#region "페이지 명칭과 내부 아이템"
	/// <summary>
	/// Prefix of every page id produced by getPageid; the ID_ constants below are the title
	/// suffixes.
	/// </summary>
	private const string ID_HEAD = "shadowing2";
	private const string ID_FIRST = "first";
	private const string ID_MAIN_START = "main_start";
	public static string ID_MAIN_LISTEN(int n)
	{
		return  "main_listen_" + n;
	}
	/// <summary>
	/// Also used as the element id of that round's prompt text and sound, so the next listen page
	/// or the end page can delete them by this name.
	/// </summary>
	public static string ID_MAIN_RECORD(int n)
	{
		return  "main_record_" + n;
	}
	private const string ID_MAIN_END = "main_end";
	private const string ID_FINAL = "final";

	/// <summary>
	/// Element ids, not page ids: later pages pass them to addDelete to clear what earlier pages
	/// placed.
	/// </summary>
	private const string SID_SENTENCE = "sid_sentence";
	private const string SID_NOTICE = "sid_notice";
	private const string SID_IMAGE = "sid_image";
	private const string SID_AUDIO = "sid_audio";
	private const string SID_SHADOW_NUM = "sid_shadow_num";
	#endregion


	public Shadowing2Generator(MenuTagWriterOptions options, Menu menu)
	{
		this.options = options;
		this.menu = menu;
		this.menuItems = menu.getMenuItems();
	}

	/// <summary>
	/// Wraps seq into 0..lastSeq and marks the last item with ".LAST". Example with lastSeq 2: seq
	/// -1 gives "shadowing2.2.LAST.first", seq 3 gives "shadowing2.0.first", seq 1 gives
	/// "shadowing2.1.first".
	/// </summary>
	private string getPageid(int seq, int lastSeq, string title)
	{
		if (seq < 0)
		{
			seq = lastSeq;
		}
		else if (seq > lastSeq)
		{
			seq = 0;
		}
		return ID_HEAD + "." + seq + ((seq == lastSeq) ? ".LAST" : "") + "." + title;
	}

	public override string toGenInternal()
	{
		// No items means no script; the caller gets null instead of an empty document.
		if (menuItems == null || menuItems.Count == 0)
		{
			return null;
		}

		TagDorlebex tagDorlebex = new TagDorlebex(ID_HEAD);

		TagImage tagImage = null;
		int size = menuItems.Count;
		int lastSeq = size-1;
		for (int seq=0; seq<size; seq++)
		{
			MenuItem menuItem = menuItems[seq];
			// Parsing is called before any getter on the item is read.
			menuItem.Parsing();
			TagPage p1 = new TagPage(getPageid(seq, lastSeq, ID_FIRST));
			TagPage p2 = new TagPage(getPageid(seq, lastSeq, ID_MAIN_START));
			TagPage p3 = new TagPage(getPageid(seq, lastSeq, ID_MAIN_END));
			TagPage p4 = new TagPage(getPageid(seq, lastSeq, ID_FINAL));

			// Clears elements still showing from the previous item's pages before this item's
			// intro is drawn.
			p1.addDelete(SID_NOTICE);
			p1.addDelete(SID_IMAGE);
			p1.addDelete(SID_SENTENCE);
			p1.addDelete(SID_AUDIO);

			p1.add(new TagImage("images/learning_bg.png"));
			tagImage = new TagImage(menuItem.getImage())
					.withPosition(new Position(MIDDLE_X, 360, 630, 630))
					.withLayer(LAYER_IMAGE);
			tagImage.setID(SID_IMAGE);
			p1.add(tagImage);

			p1.addAll(makeMiddleText(menuItem.getTitle(), SID_SENTENCE, LAYER_SENTENCE, SENTENCE_Y, options));

			// The buttons form one column at x 800. With these values their y positions are 100,
			// 270, 440, 575 and, when saving is supported, 690.
			int btn_x = SENTENCE_Y;
			int btn_y = 100;
			int gap = 115;
			int btn_height = 55;


			int shadowing_btn_x = 0;
            int shadowing_btn_y = 0;
			// Both recording names carry a date stamp in yyyy_MMdd form; the per-item name comes
			// from the item title, the all-in-one name from the menu title.
			string today = System.DateTime.Now.ToString("yyyy_MMdd");
			string filename = DataGenerator.toEnglishOnlyFileName(menuItem.getTitle()) + "-" + today + ".mp3";
			string filename_all = "ALL-" + DataGenerator.toEnglishOnlyFileName(menu.getTitle()) + "-" + today + ".mp3";

			p1.add(new TagImage("tongtrans/recording4.spr,0")
					.withPosition(new Position(btn_x, btn_y))
					.withLayer(LAYER_BUTTONS)
					.withClickMedia(menuItem.getAudio())
					.withExtension(new Extension(ExtensionType.RECORD_LISTEN)));
			
			btn_y = btn_y + gap + btn_height;
			p1.add(new TagImage("tongtrans/recording4.spr,4")
					.withPosition(new Position(btn_x, btn_y))
					.withLayer(LAYER_BUTTONS)
					.withClickPage(p2.getName())
					.withExtension(new Extension(ExtensionType.RECORD_SHADOWING))
					);
			// The shadowing button position is kept so each round can draw its number image just
			// below it.
			shadowing_btn_x = btn_x;
			shadowing_btn_y = btn_y;
			
			btn_y = btn_y + gap + btn_height;
			p1.add(new TagImage("tongtrans/recording4.spr,1")
					.withPosition(new Position(btn_x, btn_y))
					.withLayer(LAYER_BUTTONS)
					.withExtension(new Extension(ExtensionType.RECORD_START))
					);
			btn_y = btn_y + gap + 20;
			p1.add(new TagImage("tongtrans/recording4.spr,2")
					.withPosition(new Position(btn_x, btn_y))
					.withLayer(LAYER_BUTTONS)
					.withExtension(new Extension(ExtensionType.RECORD_PLAY))
					);
			if (options.supportSave())
			{
				btn_y += gap;
				tagImage = new TagImage("tongtrans/recording4.spr,3")
						.withPosition(new Position(btn_x, btn_y))
						.withLayer(LAYER_BUTTONS);
				tagImage.withClickMedia("sys_audios/effect_click.mp3");
				tagImage.withClickPage(new NextPage(p4.getName()));
				// Only the last item's save button gets the second, all-items file name, and only
				// when saving all is enabled.
				if (options.supportSaveAll() && seq == lastSeq)
				{
					tagImage.setExtension(new Extension(ExtensionType.RECORD_SAVE, filename, filename_all));
				}
				else
				{
					tagImage.setExtension(new Extension(ExtensionType.RECORD_SAVE, filename));
				}
				p1.add(tagImage);
			}
			// The click target is then set by setClickPage: the next item's first page, or the
			// $PAGEID_NEXT_SYMBOL$ token on the last item.
			tagImage = new TagImage("tongtrans/nextbutton.png")
					.withPosition(new Position(NEXT_BUTTON_X, NEXT_BUTTON_Y))
					.withClickMedia("sys_audios/effect_click.mp3")
					.withLayer(LAYER_BUTTONS)
					.withDelay(SPEAK_Y)
					.withClickPage(new NextPage(p4.getName()));
			if (seq == lastSeq)
			{
				tagImage.setClickPage("$PAGEID_NEXT_SYMBOL$");
			}
			else
			{
				tagImage.setClickPage(getPageid(seq+1, lastSeq, ID_FIRST));
			}
			p1.add(tagImage);

			// The first item gets no previous button; for later items seq-1 never needs wrapping.
			if (seq > 0)
			{
				tagImage = new TagImage("tongtrans/prevbutton.png")
						.withPosition(new Position(PREV_BUTTON_X, PREV_BUTTON_Y))
						.withClickMedia("sys_audios/effect_click.mp3")
						.withLayer(LAYER_BUTTONS)
						.withDelay(SPEAK_Y)
						.withClickPage(new NextPage(p4.getName()));
				tagImage.setClickPage(getPageid(seq-1, lastSeq, ID_FIRST));
				p1.add(tagImage);
			}

			// SHADOWING_INIT is set only on the first item's intro page.
			if (seq==0) 
			{
				p1.addSetvar("SHADOWING_INIT", "true");
			}
			tagDorlebex.add(p1);


			// Reached from the shadowing button; redraws the sentence and after 200 moves on to
			// round 1's listen page.
			p2.setAutoPile(true);
			p2.addDelete(ID_FIRST);
			p2.addDelete(SID_SENTENCE);
			p2.addDelete(SID_NOTICE);
			p2.addAll(makeMiddleText(menuItem.getTitle(), SID_SENTENCE, LAYER_SENTENCE, SENTENCE_Y, options));
			p2.addAutoNextPage(getPageid(seq, lastSeq, ID_MAIN_LISTEN(1)), 200);
			tagDorlebex.add(p2);

			// Rounds are capped at 3, so the round number images use sprite frames 5 to 7 at most.
			int maxShadowingCnt = System.Math.Min(options.getMaxShadowingCnt(), 3);
			for (int round=1; round<=maxShadowingCnt; round++)
			{
				tagDorlebex.addAll(makeListenAndSpeak(seq, lastSeq, round, maxShadowingCnt, menuItem, ID_MAIN_START, p3.getName(),
						shadowing_btn_x, shadowing_btn_y
						));
			}

			// Reached from the last round's speak page; removes that round's prompt and the round
			// number, sets SHADOWING_DONE and after 3000 goes to the final page.
			p3.setAutoPile(true);
			p3.addDelete(ID_MAIN_RECORD(maxShadowingCnt));
			p3.addDelete(SID_NOTICE);
			p3.addDelete(SID_SENTENCE);
			p3.addDelete(SID_SHADOW_NUM);
			p3.addAll(makeMiddleText(menuItem.getTitle(), SID_SENTENCE, LAYER_SENTENCE, SENTENCE_Y, options));
			p3.addSetvar("SHADOWING_DONE", "true");
			p3.addAutoNextPage(p4.getName(), 3000);
			tagDorlebex.add(p3);


			// The final page adds nothing of its own; it is the target of the save button's
			// NextPage.
			p4.setAutoPile(true);
			tagDorlebex.add(p4);
		}

		return new TagWriter(tagDorlebex).toGen();
	}

	/// <summary>
	/// Builds one listen page and one speak page for round n. The listen page plays the item audio
	/// and then goes to the speak page; the speak page shows a prompt and moves on after a wait
	/// based on title length, to round n+1's listen page or, after round lastN, to last_next_page.
	/// </summary>
	private List<TagPage> makeListenAndSpeak(int seq, int lastSeq, int n, int lastN, MenuItem menuItem, string first_deleting_id, string last_next_page,
			int shadowing_btn_x, int shadowing_btn_y
			)
	{
		List<TagPage> list = new List<TagPage>(2);
		TagPage listenPage = new TagPage(getPageid(seq, lastSeq, ID_MAIN_LISTEN(n)));
		TagPage speakPage = new TagPage(getPageid(seq, lastSeq, ID_MAIN_RECORD(n)));
		TagSound tagSound = null;
		TagImage numberImage = null;

		listenPage.setAutoPile(true);
		// Round 1 deletes first_deleting_id (the start page), later rounds delete the previous
		// round's prompt, whose element id is ID_MAIN_RECORD(n-1).
		listenPage.addDelete((n == 1) ? first_deleting_id : ID_MAIN_RECORD(n - 1));
		listenPage.addDelete(SID_NOTICE);
		listenPage.addDelete(SID_SENTENCE);
		listenPage.addDelete(SID_AUDIO);
		listenPage.addDelete(SID_SHADOW_NUM);
		// Sprite frame 4+n shows the round number: round 1 uses frame 5, round 3 frame 7.
		numberImage = new TagImage("tongtrans/recording4.spr," + (4+n))
				.withPosition(shadowing_btn_x, shadowing_btn_y +40).withLayer(LAYER_BUTTONS);
		numberImage.setID(SID_SHADOW_NUM);
		listenPage.add(numberImage);
		Delay delayBeforPlayback = null;
		// In SILENT mode an effect sound plays first on the listen page and the audio playback
		// waits SPEAK_Y (500) via delayBeforPlayback; otherwise the delay stays null.
		if (options.getShadowingSound() == MenuTagWriterOptions.ShadowingSound.SILENT)
		{
			tagSound = new TagSound("/sys_audios/effect_durururu.mp3");
			tagSound.setID(SID_AUDIO);
			listenPage.add(tagSound);
			delayBeforPlayback = new Delay(SPEAK_Y);
		}
		listenPage.addAll(AppTagWriterConf.makeMiddleSound(menuItem.getAudio(), SID_AUDIO, speakPage.getName(), delayBeforPlayback, options));
		listenPage.addAll(makeMiddleText(menuItem.getTitle(), SID_SENTENCE, LAYER_SENTENCE, SENTENCE_Y, options));
		list.Add(listenPage);

		speakPage.setAutoPile(true);
		speakPage.addDelete(ID_MAIN_LISTEN(n));
		speakPage.addDelete(SID_NOTICE);
		speakPage.addDelete(SID_SENTENCE);
		speakPage.addDelete(SID_AUDIO);
		// In SPEAK mode the effect plays on the speak page instead, under the round's record id.
		if (options.getShadowingSound () == MenuTagWriterOptions.ShadowingSound.SPEAK)
		{
			tagSound = new TagSound("/sys_audios/effect_durururu.mp3");
			tagSound.setID(ID_MAIN_RECORD(n));
			speakPage.add(tagSound);
		}
		speakPage.addAll(makeMiddleText("따라서 말해보세요.", ID_MAIN_RECORD(n), LAYER_SENTENCE, SPEAK_Y, options));
		// The wait grows with the title: a 20-character title gives 1200 + 20*100 = 3200.
		int interval = 1200 + menuItem.getTitle().Length*100;
		if (n < lastN)
		{
			speakPage.addAutoNextPage(getPageid(seq, lastSeq, ID_MAIN_LISTEN(n+1)), interval);
		}
		else
		{
			speakPage.addAutoNextPage(last_next_page, interval);
		}
		list.Add(speakPage);
		return list;
	}


	/// <summary>
	/// Makes one or two centred text tags at x MIDDLE_X with font size 56. A text that StringCutter
	/// keeps whole becomes one tag at yy; otherwise the first two pieces go at yy-40 and yy+40 and
	/// any further pieces are not drawn. A null split result gives an empty list.
	/// </summary>
	public static List<Tag> makeMiddleText(string text, string ID, Layer layer, int yy, MenuTagWriterOptions options)
	{
		List<Tag> list = new List<Tag>();
		// 45 is the length limit passed to the splitter.
		List<string> sentences = StringCutter.cutInHalfIfLong(text, 45); // 45
		if(sentences != null)
		{

			// The single-piece case draws the original text, not sentences[0].
			if (sentences.Count == 1)
			{
				TagText tagText = new TagText(text)
						.withPosition(MIDDLE_X, yy)
						.withAlign(Halign.CENTER)
						.withFont((int)(28.0 * 2), "#FFFFFF", "#FFFF00");
				tagText.withLayer(layer);
				if (ID != null)
				{
					tagText.setID(ID);
				}
				list.Add(tagText);
			}
			else if (sentences.Count >= 2)
			{
				TagText tagText = new TagText(sentences[0])
						.withPosition(MIDDLE_X, yy - 40)
						.withAlign(Halign.CENTER)
						.withFont((int)(28.0 * 2), "#FFFFFF", "#FFFF00");
				tagText.withLayer(layer);
				if (ID != null)
				{
					tagText.setID(ID);
				}
				list.Add(tagText);
				tagText = new TagText(sentences[1])
						.withPosition(MIDDLE_X, yy + 40)
						.withAlign(Halign.CENTER)
						.withFont((int)(28.0 * 2), "#FFFFFF", "#FFFF00");
				tagText.withLayer(layer);
				if (ID != null)
				{
					tagText.setID(ID);
				}
				list.Add(tagText);
			}
		}

		return list;
	}
}

/// <summary>
/// Places chat bubbles of one or more lines onto slides of at most maxLineCnt lines, keeping a
/// running line and slide cursor and a list of every placement made.
/// </summary>
public class TalkBox
{
	private int maxLineCnt;
	private int linegap;

	private TalkIconBox talkIconBox = new TalkIconBox();
	private List<TalkBoxResult> resultList = new List<TalkBoxResult>();
	/// <summary>
	/// Cursor for the next free line on the current slide, and the current slide number.
	/// </summary>
	private int line_idx = 0;
	private int slide_idx = 0;

	public TalkBox(int maxLineCnt, int linegap)
	{
		this.maxLineCnt = maxLineCnt;
		this.linegap = linegap;
	}

	/// <summary>
	/// Resets the cursor and the icon list but keeps resultList.
	/// </summary>
	public void clean()
	{
		this.line_idx = 0;
		this.slide_idx = 0;
		this.talkIconBox.clean();
	}

	public TalkBoxResult add(int seq, string icon, List<string> sentences)
	{
		int iconIdx = talkIconBox.add(icon);
		int lineIdx = this.line_idx;
		int slideIdx = this.slide_idx;
		if (lineIdx + sentences.Count <= maxLineCnt)
		{
			this.line_idx = lineIdx + sentences.Count;
		}
		else
		{
			lineIdx = 0;
			slideIdx++;
			this.line_idx = lineIdx + sentences.Count;
			this.slide_idx = slideIdx;
		}
		this.line_idx += linegap;
		
		TalkBoxResult talkBoxResult = new TalkBoxResult(seq, iconIdx, lineIdx, slideIdx);
		resultList.Add(talkBoxResult);
		return talkBoxResult;
	}

	/// <summary>
	/// Returns the seq of every recorded bubble placed on the given slide, in the order they were
	/// added.
	/// </summary>
	public List<int> findSeqList(int slide_idx)
	{
		List<int> list = new List<int>(maxLineCnt);
		foreach (TalkBoxResult result in resultList)
		{
			if (result.getSlideIdx() == slide_idx)
			{
				list.Add(result.getSeq());
			}
		}
		return list;
	}

}


/// <summary>
/// One bubble's placement: item seq, icon index, first line and slide.
/// </summary>
public class TalkBoxResult
{
	private int seq;
	private int iconIdx;
	public int lineIdx;
	private int slideIdx;

	public TalkBoxResult() : this(0, 0, 0, 0)
	{
	}

	public TalkBoxResult(int seq, int iconIdx, int lineIdx, int slideIdx)
	{
		this.seq = seq;
		this.iconIdx = iconIdx;
		this.lineIdx = lineIdx;
		this.slideIdx = slideIdx;
	}

	public int getSeq()
	{
		return seq;
	}

	public int getIconIdx()
	{
		return iconIdx;
	}

	public int getLineIdx()
	{
		return lineIdx;
	}

	public int getSlideIdx()
	{
		return slideIdx;
	}

	/// <summary>
	/// Compact "icon/line/slide" form, e.g. "1/3/0".
	/// </summary>
	public string toLine()
	{
		return iconIdx + "/" + lineIdx + "/" + slideIdx;
	}

	public override string ToString()
	{
		return "TalkBoxResult [seq=" + seq + ", iconIdx=" + iconIdx + ", lineIdx=" + lineIdx + ", slideIdx=" + slideIdx + "]";
	}

	/// <summary>
	/// Side follows the icon index parity: the first distinct icon (0) is on the left, the second
	/// (1) on the right, the third on the left again.
	/// </summary>
	public bool isLeft()
	{
		return iconIdx % 2 == 0;
	}

	public bool isRight()
	{
		return iconIdx % 2 == 1;
	}
}
/// <summary>
/// Assigns each distinct icon name a stable index in order of first appearance.
/// </summary>
public class TalkIconBox
{
	private List<string> icons = new List<string>();

	/// <summary>
	/// Synchronized locks on the instance, so concurrent add calls on one box cannot both append
	/// the same new icon.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public int add(string icon)
	{
		// A null icon is stored as "", so all items without an icon share one index.
		if (icon == null)
		{
			icon = "";
		}

		for (int i = 0; i < icons.Count; i++)
		{
			if (icons[i].Equals(icon))
			{
				return i;
			}
		}
		icons.Add(icon);
		return icons.Count -1;
	}

	public void clean()
	{
		icons.Clear();
	}

	public int size()
	{
		return icons.Count;
	}
}
