/*
 * Builds a conversation script of chapters: each title-bar item starts a chapter with a title
 * page, and every other item becomes a chat bubble shown on a sentence page followed by a sound
 * page. toGenInternal first finds the last title bar, then walks the items in order; the chapter
 * and page counters and the TalkBox are instance state that getTitleBarPages resets and
 * getSpeakingPages advances, so items must be processed in menu order. Each chapter's last
 * sentence page and the script's end point to page ids that are only created later, by the next
 * title bar or the closing page.
 */
using System.Collections.Generic;
using Libs;
using UnityEngine;
public class Talkset1Generator : DataGenerator
{
	public const int NEXT_BUTTON_X = 900;

	public const int NEXT_BUTTON_Y = 920;

	public const int PREV_BUTTON_X = 100;

	public const int PREV_BUTTON_Y = 920;

	/// <summary>
	/// Slide height in lines handed to TalkBox; with one spacer line per bubble, at most 8 lines
	/// fit per slide.
	/// </summary>
	public const int MAX_LINE_CNT = 8;

	public const int LEFT_ICON_X = 200;

	public const int RIGHT_ICON_X = 800;

	public const int ICON_SENTENCE_XGAP = 50;

	public const int FONTSIZE_TEXT = 60;
	public const string COLOR_LEFT = "#000000";
	public const string COLOR_LEFT_STRONG = "red";
	public const string COLOR_RIGHT = "#303030";
	public const string COLOR_RIGHT_STRONG = "red";

	private static readonly Layer LAYER_MAIN_BACKGROUND = new Layer(1);
	private static readonly Layer LAYER_BACKGROUND = new Layer(3);
	private static readonly Layer LAYER_ICON = new Layer(7);
	private static readonly Layer LAYER_SENTENCE = new Layer(5);
	private static readonly Layer LAYER_BUTTONS = new Layer(9);
	
	/// <summary>
	/// Page number within the current chapter: 0 is the title page, sentence pages count from 1.
	/// </summary>
	private int pageidx=0;


	#region "페이지 명칭과 내부 아이템"
	private const string ID_HEAD = "talkset1";
	private const string MAINBG_ID = "mainbg";
	private static int getSentenceY(int line_idx)
	{
		return 100 + 100 * line_idx;
	}
	private static int getSentenceBgY(int line_idx)
	{
		return getSentenceY(line_idx) - 80;
	}
	private static int getIconY(int line_idx)
	{
		return getSentenceY(line_idx) - 80;
	}
	private const string SUBID_TITLEBAR = "titlebar";
	private const string SUBID_SENTENCE = "sentence";
	private const string SUBID_SOUND = "sound";
	private const string SID_TITLEBAR = "titlebar";
	/// <summary>
	/// Every bubble element on a slide shares this id, so one addDelete clears the whole slide.
	/// </summary>
	private static string SID_SLIDE(int slideidx)
	{
		return "slide" + slideidx;
	}
	private TalkBox talkBox = new TalkBox(MAX_LINE_CNT, 1);
	/// <summary>
	/// Starts at -1 so the first title bar becomes chapter 0; items before any title bar get
	/// chapter -1 in their page ids.
	/// </summary>
	private int chapteridx = -1;
	#endregion


	private MenuTagWriterOptions options;
	private Menu menu;
	/// <summary>
	/// 1-based position of the last title-bar item, or null when there is none; it decides whether
	/// a title page gets a next-chapter button.
	/// </summary>
	private int? lastTitleBar_seq;

	public Talkset1Generator(MenuTagWriterOptions options, Menu menu)
	{
		this.options = options;
		this.menu = menu;
	}

	/// <summary>
	/// Example: subid "sentence", chapter 0, page 2 gives "talkset1.ch0.2.sentence".
	/// </summary>
	private static string getPageid(string subid, int chapteridx, int pageidx)
	{
		return ID_HEAD + ".ch" + chapteridx + "." + pageidx + "." + subid;
	}

	public override string toGenInternal()
	{
		if (menu == null || menu.getMenuItems() == null || menu.getMenuItems().Count == 0)
		{
			return null;
		}

		TagDorlebex tagDorlebex = new TagDorlebex(ID_HEAD);

		int itemsSize = menu.getMenuItems().Count;
		List<TagPage> list = null;

		// Scans backwards so the first title bar found is the last one in the menu.
		for (int seq=itemsSize; seq>=1; seq--)
		{
			MenuItem menuItem = menu.getMenuItems()[seq-1];

			if (SubType.TITLEBAR.equals(menuItem.getSubtype()))
			{
				lastTitleBar_seq = seq;
				break;
			}
		}

		for (int i=1; i<=itemsSize; i++)
		{
			MenuItem menuItem = menu.getMenuItems()[i-1];

			if (SubType.TITLEBAR.equals(menuItem.getSubtype()))
			{
				list = getTitleBarPages(i, itemsSize, menuItem, options);
			}
			else if (SubType.SPEAKING.equals(menuItem.getSubtype()))
			{
				list = getSpeakingPages(i, itemsSize, menuItem, true, options);
			}
			else
			{
				list = getSpeakingPages(i, itemsSize, menuItem, false, options);
			}

			tagDorlebex.addAll(list);
		}

		// Closing page named as title page 0 of the chapter after the last one, which is the id
		// the last item's sound page and the last title page's next button jump to. Retry returns
		// to the last chapter's title page.
		TagPage lastPage = new TagPage(getPageid(SUBID_TITLEBAR, chapteridx+1, 0));
		lastPage.setAutoPile(true);
        TagImage tagBtnRetry = new TagImage("tongtrans/retrybutton.png");
        tagBtnRetry.withPosition(new Position(500, 920));
        tagBtnRetry.withClickMedia("sys_audios/effect_click.mp3");
        tagBtnRetry.withLayer(LAYER_BUTTONS);
        tagBtnRetry.withDelay(500*options.getShortRate());
        tagBtnRetry.withClickPage(getPageid(SUBID_TITLEBAR, chapteridx, 0));
        lastPage.add(tagBtnRetry);
        TagImage tagBtnNextFinal = new TagImage("tongtrans/finishbutton.png");
        tagBtnNextFinal.withPosition(new Position(NEXT_BUTTON_X, NEXT_BUTTON_Y));
        tagBtnNextFinal.withClickMedia("sys_audios/effect_click.mp3");
        tagBtnNextFinal.withLayer(LAYER_BUTTONS);
        tagBtnNextFinal.withDelay(500*options.getShortRate());
        tagBtnNextFinal.withClickPage("$PAGEID_NEXT_SYMBOL$");
        lastPage.add(tagBtnNextFinal);
		tagDorlebex.add(lastPage);

		return new TagWriter(tagDorlebex).toGen();
	}

	/// <summary>
	/// Starts a new chapter and returns its pages. Before the title page it emits the previous
	/// chapter's closing page, named after the sentence page that would follow its last bubble, so
	/// that chapter's final jump lands there. The title page shows the main background from the
	/// first background item, the chapter image and the title strip, then advances to sentence page
	/// 1 by sound or timer.
	/// </summary>
	public List<TagPage> getTitleBarPages(int seq, int lastSeq, MenuItem menuItem, MenuTagWriterOptions options)
	{
		List<TagPage> list = new List<TagPage>();
		chapteridx++;
		if (chapteridx > 0)
		{
			TagPage lastPage = new TagPage(getPageid(SUBID_SENTENCE, chapteridx-1, pageidx+1));
			lastPage.setAutoPile(true);
            TagImage tagBtnRetry = new TagImage("tongtrans/retrybutton.png");
            tagBtnRetry.withPosition(new Position(500, 920));
            tagBtnRetry.withClickMedia("sys_audios/effect_click.mp3");
            tagBtnRetry.withLayer(LAYER_BUTTONS);
            tagBtnRetry.withDelay(500*options.getShortRate());
            tagBtnRetry.withClickPage(getPageid(SUBID_TITLEBAR, chapteridx-1, 0));
            lastPage.add(tagBtnRetry);
			list.Add(lastPage);
		}

		// Page numbering and bubble layout restart for each chapter.
		pageidx = 0;
		talkBox.clean();
		TagPage tagPage = new TagPage(getPageid(SUBID_TITLEBAR, chapteridx, pageidx));
		// Requires the menu to have at least one background item.
		TagImage tagImage = new TagImage(menu.getBgItems()[0].getImage());
		tagImage.setLayer(LAYER_MAIN_BACKGROUND);
		tagImage.setID(MAINBG_ID);
		tagPage.add(tagImage);

		tagImage = new TagImage(menuItem.getImage());
		tagImage.setLayer(LAYER_BACKGROUND);

		tagPage.add(tagImage);


		tagImage = (new TagImage("sys_images/black_50t.png")).withPosition(new Position(500, 500, 1000, 160, true));
		tagImage.setLabel(menuItem.getTitle());
		tagImage.setLayer(LAYER_SENTENCE);
		tagImage.setID(SUBID_TITLEBAR);
		tagPage.add(tagImage);

		string gotoNextSlide = getPageid(SUBID_SENTENCE, chapteridx, 1);
		// With audio the title page moves on when the sound ends; without it, after 2200 scaled by
		// the short rate.
		if (menuItem.getAudio() != null && !options.isNoSound())
		{
			tagPage.add(new TagSound(menuItem.getAudio()).withStopNextPage(gotoNextSlide));
		}
		else
		{
			tagPage.add(new TagAutoNextPage(gotoNextSlide, (int)(2200*options.getShortRate())));
		}

		// A next-chapter button only appears while a later title bar exists.
		if (lastTitleBar_seq != null && seq < lastTitleBar_seq)
		{
            tagImage = new TagImage("tongtrans/nextbutton.png");
            tagImage.withPosition(new Position(NEXT_BUTTON_X, NEXT_BUTTON_Y));
            tagImage.withClickMedia("sys_audios/effect_click.mp3");
            tagImage.withLayer(LAYER_BUTTONS);
            tagImage.withDelay(500*options.getShortRate());
            tagImage.withClickPage(new NextPage(getPageid(SUBID_TITLEBAR, chapteridx+1, 0)));
			tagPage.add(tagImage);
		}
		if (seq > 1)
		{
            tagImage = new TagImage("tongtrans/prevbutton.png");
            tagImage.withPosition(new Position(PREV_BUTTON_X, PREV_BUTTON_Y));
            tagImage.withClickMedia("sys_audios/effect_click.mp3");
            tagImage.withLayer(LAYER_BUTTONS);
            tagImage.withDelay(500*options.getShortRate());
            tagImage.withClickPage(new NextPage(getPageid(SUBID_TITLEBAR, chapteridx-1, 0)));
			tagPage.add(tagImage);
		}

		list.Add(tagPage);

		return list;
	}
	/// <summary>
	/// Emits the sentence page and sound page for one item. The sentence page plays a cue and hands
	/// over to the sound page, which plays the item audio and then goes to the next item's sentence
	/// page, or to the closing page after the last item. Speaking items show their bubble only on
	/// the sound page, other items already on the sentence page.
	/// </summary>
	public List<TagPage> getSpeakingPages(int seq, int lastSeq, MenuItem menuItem, bool isSpeaking, MenuTagWriterOptions options)
	{
		List<TagPage> list = new List<TagPage>();
		// Incremented first, so the chapter's first item gets page 1, the id the title page
		// advances to.
		pageidx++;

		TagPage page = new TagPage(getPageid(SUBID_SENTENCE, chapteridx, pageidx));
		if (pageidx > 0)
		{
			page.setAutoPile(true);
		}
		// The first sentence page of a chapter removes the title strip.
		if (pageidx == 1)
		{
			page.addDelete(SUBID_TITLEBAR);
		}

		string gotoNextSlide = getPageid(SUBID_SENTENCE, chapteridx, pageidx+1);
		if (seq == lastSeq)
		{
			gotoNextSlide = getPageid(SUBID_TITLEBAR, chapteridx+1, 0);
		}
		TalkBoxResult talkBoxResult = null;
		List<string> sentences = StringCutter.splits(menuItem.getTitle(), 45); // 45
		if (sentences != null && sentences.Count > 0)
		{
			talkBoxResult = talkBox.add(seq, menuItem.getImage(), sentences);
			if (talkBoxResult.getLineIdx() == 0 && talkBoxResult.getSlideIdx() > 0)
			{
				page.addDelete(SID_SLIDE(talkBoxResult.getSlideIdx()-1));
			}
			if (!isSpeaking)
			{
				addSentences(page, menuItem, sentences, talkBoxResult);
			}


			// With audio, a short cue plays; speaking items add a second cue and go to the sound
			// page 500 after it stops, others go there at once. Without audio the sentence page
			// waits 2200 scaled by the short rate.
			if (menuItem.hasAudio() && !options.isNoSound())
			{
				page.add(new TagSound("sys_audios/effect_tok.mp3"));
			if (isSpeaking)
			{
				page.add(new TagSound("sys_audios/effect_dandan.mp3").withStopNextPage(getPageid(SUBID_SOUND, chapteridx, pageidx), 500));
			}
			else
			{
				page.add(new TagAutoNextPage(getPageid(SUBID_SOUND, chapteridx, pageidx), 0));
			}
			}
			else
			{
				page.add(new TagAutoNextPage(getPageid(SUBID_SOUND, chapteridx, pageidx), (int)(2200*options.getShortRate())));
			}
		}
		else
		{
			// An empty title adds no bubble and skips straight to the next slide. talkBoxResult
			// stays null, so the sound page draws no bubble for a speaking item either.
			page.add(new TagAutoNextPage(gotoNextSlide));
		}
		list.Add(page);


		page = new TagPage(getPageid(SUBID_SOUND, chapteridx, pageidx));
		page.setAutoPile(true);
		// Speaking items show their bubble only now, so it appears after the cue.
		if (isSpeaking && talkBoxResult != null)
		{
			addSentences(page, menuItem, sentences, talkBoxResult);
		}
		
		// The item audio starts after 500 scaled by the short rate and ends the page when it
		// stops.
		if (menuItem.hasAudio() && !options.isNoSound())
		{
			page.add(new TagSound(menuItem.getAudio()).withDelay((int)(500*options.getShortRate())).withStopNextPage(gotoNextSlide));
		}
		else
		{
			page.add(new TagAutoNextPage(gotoNextSlide, (int)(2200*options.getShortRate())));
		}
		list.Add(page);

		return list;
	}
	/// <summary>
	/// Draws one bubble: the icon at x 200 or 800 aligned outward, the background at the same x
	/// aligned inward, and each text line at x 250 or 750, one line per 100 pixels starting at the
	/// bubble's first line. All parts carry the slide id.
	/// </summary>
	private void addSentences(TagPage tagPage, MenuItem menuItem, List<string> sentences, TalkBoxResult talkBoxResult)
	{
		TagImage tagImage = (new TagImage(menuItem.getImage())).withPosition(talkBoxResult.isLeft() ? LEFT_ICON_X : RIGHT_ICON_X, getIconY(talkBoxResult.lineIdx)).withAlign(talkBoxResult.isLeft() ? Halign.RIGHT : Halign.LEFT, Valign.TOP);
		tagImage.setID(SID_SLIDE(talkBoxResult.getSlideIdx()));
		tagImage.setLayer(LAYER_ICON);
		tagPage.add(tagImage);

		tagImage = (new TagImage(getSentenceBg(sentences, talkBoxResult))).withPosition(talkBoxResult.isLeft() ? LEFT_ICON_X : RIGHT_ICON_X, getSentenceBgY(talkBoxResult.lineIdx)).withAlign(talkBoxResult.isLeft() ? Halign.LEFT : Halign.RIGHT, Valign.TOP);
		tagImage.setID(SID_SLIDE(talkBoxResult.getSlideIdx()));
		tagImage.setLayer(LAYER_SENTENCE);
		tagPage.add(tagImage);
		for (int i = 0; i < sentences.Count; i++)
		{
			string sentence = sentences[i];
			TagText text = null;
			if (talkBoxResult.isLeft())
			{
				text = (new TagText(sentence)).withPosition(250, getSentenceY(talkBoxResult.lineIdx + i)).withAlign(Halign.LEFT).withFont(FONTSIZE_TEXT, COLOR_LEFT, COLOR_LEFT_STRONG);
			}
			else
			{
				text = (new TagText(sentence)).withPosition(750, getSentenceY(talkBoxResult.lineIdx + i)).withAlign(Halign.RIGHT).withFont(FONTSIZE_TEXT, COLOR_RIGHT, COLOR_RIGHT_STRONG);
			}
			text.setID(SID_SLIDE(talkBoxResult.getSlideIdx()));
			text.setLayer(LAYER_SENTENCE);
			tagPage.add(text);
		}

	}
	/// <summary>
	/// Picks the bubble background by line count and side; one-line bubbles choose among four
	/// widths by length.
	/// </summary>
	public string getSentenceBg(List<string> sentences, TalkBoxResult talkBoxResult)
	{
		string sentenceBg = null;
		if (sentences.Count == 1)
		{
			// Length as a percentage of 45 characters: 20 characters give 44, so prefix "2"; 30
			// characters give 66, so prefix "3"; 32 or more give prefix "4".
			int length = sentences[0].Length*100/45;

			string prefix = null;
			if (length < 30)
			{
				prefix = "1";
			}
			else if (length < 45)
			{
				prefix = "2";
			}
			else if (length < 70)
			{
				prefix = "3";
			}
			else
			{
				prefix = "4";
			}
			if (talkBoxResult.isLeft())
			{
				sentenceBg = ("talkset/talk1" + prefix + "L.png");
			}
			else
			{
				sentenceBg = ("talkset/talk1" + prefix + "R.png");
			}
		}
		else if (sentences.Count == 2)
		{
			// Two-line bubbles use the talk24 background; three or more lines fall through to
			// talk34.
			if (talkBoxResult.isLeft())
			{
				sentenceBg = "talkset/talk24L.png";
			}
			else
			{
				sentenceBg = "talkset/talk24R.png";
			}
		}
		else
		{
			if (talkBoxResult.isLeft())
			{
				sentenceBg = "talkset/talk34L.png";
			}
			else
			{
				sentenceBg = "talkset/talk34R.png";
			}
		}
		return sentenceBg;
	}
}
