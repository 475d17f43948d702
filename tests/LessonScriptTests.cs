/*
 * Builds lesson, basic-test, talk-set and shadowing scripts with DataGeneratorLinker and single
 * generators, then checks the generated text with regular expressions instead of playing it. The
 * central check, assertLinked, collects every page header and every jump target. It requires page
 * ids to be unique and every target to name a page of the script or one of the given outside
 * targets such as $back. Other tests pin exact lines the linker inserts, such as auto-pass lines
 * between words, and which $PAGEID_ placeholders survive linking. The last tests cover helpers for
 * colours, text cutting and string replacement.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Lesson, basic-test, talk-set and shadowing scripts as their callers build and link them.
public class LessonScriptTests
{
	static readonly TagWriterOptions options = new TagWriterOptions { label = "Lesson 1" };

	static List<string> pages(string script)
	{
		// A header is a whole line "[name]" with an optional \r before the Multiline $; [^\[]
		// rejects a second opening bracket, e.g. "[entry.first.one*]\r" yields entry.first.one*.
		return Regex.Matches(script, @"^\[([^\[].*)\]\r?$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToList();
	}

	// Every click page, auto-next, auto-pass and stop-next target of the script.
	static List<string> targets(string script)
	{
		// Indented CLICK_PAGE, AUTO_PASS_PAGE and STOP_NEXT_PAGE lines and unindented
		// AUTO_NEXT_PAGE lines; the target is the text up to the first comma, e.g.
		// "\tAUTO_PASS_PAGE close*,incorrect_cnt…" yields close*.
		return Regex.Matches(script, @"^(?:\s+(?:CLICK_PAGE|AUTO_PASS_PAGE|STOP_NEXT_PAGE)|AUTO_NEXT_PAGE) ([^,\r\n]*)", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToList();
	}

	static void assertLinked(string script, params string[] outside)
	{
		List<string> ids = pages(script);
		// Duplicate page ids make the distinct count smaller and fail here.
		Assert.Equal(ids.Count, ids.Distinct().Count());
		List<string> targets = LessonScriptTests.targets(script);
		// An empty target list fails, so a script with no jumps cannot pass the check without
		// testing anything.
		Assert.NotEmpty(targets);
		foreach (string t in targets) Assert.True(ids.Contains(t) || outside.Contains(t), "no page " + t);
	}

	static BasicWord word(string entry)
	{
		BasicWord w = new BasicWord { entry = entry, entryidx = 1, meaning = "m-" + entry, shortmeaning = "s-" + entry };
		w.wrongMeanings.AddRange(new[] { "a", "b", "c" });
		w.pronunciations.Add(new Pronunciation("audios/" + entry + ".mp3"));
		return w;
	}

	/// <summary>
	/// Fills every optional part addWord reads: an etymology with two parts, two collocations each
	/// with one image and two sounds, and an eng2eng with image, definition and example sentence;
	/// text between ^ marks is the strong part, as the colour test shows.
	/// </summary>
	static BasicWord fullWord()
	{
		BasicWord w = word("inspect");
		ETY_part into = new ETY_part("in-", "into") { ety_chineses = new EtyChineses(new EtyChinese("入", "enter")) };
		into.ety_infos.narrationUrl = "audios/in.mp3";
		ETY_part look = new ETY_part("-spect", "look") { ety_multi = new EtyMulti("img", "images/look.png") };
		look.ety_siblings.Add(new ETY_sibling("respect", "honour", "audios/respect.mp3"));
		w.etymology = new Etymology { ety_summary = new EtySummary("look into") };
		w.etymology.ety_parts.AddRange(new[] { into, look });
		for (int i = 0; i < 2; i++)
		{
			Collocation c = new Collocation { SNT_text = "^inspect^ the thing number " + i, SNT_meaning = "meaning " + i };
			c.SNT_IMGs.Add(new WordImage("images/c" + i + ".png"));
			c.SNT_sounds.Add(new SentenceSound("audios/c" + i + "a.mp3"));
			c.SNT_sounds.Add(new SentenceSound("audios/c" + i + "b.mp3"));
			w.collocations.Add(c);
		}
		w.eng2eng = new Eng2eng { image = new WordImage("images/inspect.png"), definition = "to look at ^carefully^", synonyms = "examine" };
		w.eng2eng.sentence.SNT_text = "They ^inspect^ the bag.";
		w.eng2eng.sentence.SNT_meaning = "bag";
		w.eng2eng.sentence.SNT_sounds.Add(new SentenceSound("audios/snt.mp3"));
		return w;
	}

	static void addWord(DataGeneratorLinker linker, BasicWord word)
	{
		linker.add(new EntryFirstGenerator(options, word));
		// Only a word with an etymology gets the first page, 2 × 4 = 8 part pages (mor 0–1, type
		// 0–3) and the last page.
		if (word.etymology != null)
		{
			List<string> parts = EtymologyPartGenerator.getMorParts(word);
			linker.add(new EtymologyFirstGenerator(options, word, parts));
			for (int mor = 0; mor < 2; mor++)
			{
				for (int type = 0; type < 4; type++) linker.add(new EtymologyPartGenerator(options, word, type, parts, mor));
			}
			linker.add(new EtymologyLastGenerator(options, word, parts));
		}
		linker.add(new CollocationsContentsGenerator(options, word));
		linker.add(new Eng2engContentsGenerator(options, word));
	}

	[Fact]
	public void TwoWordLessonBasicTestAndCloseLinkIntoOneScript()
	{
		// "ice cream" holds a space; it appears as ice_cream in the asserted page id.
		BasicWord[] words = { word("ice cream"), fullWord() };
		DataGeneratorLinker linker = new DataGeneratorLinker("lesson");
		foreach (BasicWord w in words) addWord(linker, w);
		// Round 1 quizzes, a connecting page, round 2 quizzes, a retry page on basic_round_2, the
		// end page and the close page, all linked into one script.
		linker.add(new BasicTestSubbeginGenerator(options, "Round 1", 1, IsFirst.YES));
		foreach (BasicWord w in words) linker.add(new BasicTestQuizGenerator(options, w, 1));
		linker.add(new BasicTestSubConnectGenerator(options));
		linker.add(new BasicTestSubbeginGenerator(options, "Round 2", 2, IsFirst.NO));
		foreach (BasicWord w in words) linker.add(new BasicTestQuizGenerator(options, w, 2));
		linker.add(new BasicTestRetryGenerator("basic_round_2"));
		linker.add(new BasicTestEndGenerator(options, "Basic Test", "2 words"));
		linker.add(new CloseGenerator(options));
		string script = linker.toGen();

		Assert.StartsWith(DataGeneratorLinker.HEADER, script);
		assertLinked(script, "$back");
		// No $PAGEID_ placeholder may remain anywhere, although CloseGenerator is the last
		// generator.
		Assert.DoesNotContain("$PAGEID_", script);
		List<string> ids = pages(script);
		Assert.Contains("etymology.inspect.etymology last", ids);
		Assert.Contains("collocations.inspect.his.1.LAST", ids);
		Assert.Contains("eng2eng.inspect.sentence", ids);
		// A passed word whose lesson is its entry page skips to the next word's entry page.
		Assert.Contains("[entry.first.ice_cream*]\r\nCONFIG\r\n\tAUTO_PASS_PAGE entry.first.inspect*,", script);
		// In these fragments the variable after the comma guards the jump: test.pass.inspect.1 for
		// basictest_2nd_connect*, incorrect_cnt for close*.
		Assert.Contains("AUTO_PASS_PAGE basictest_2nd_connect*,test.pass.inspect.1", script);
		Assert.Contains("AUTO_PASS_PAGE close*,incorrect_cnt", script);
		// The linked text uses CRLF line ends and tab indents; the round 2 title is placed at
		// 500,400 in white size 80.
		Assert.Contains("TEXT Round 2\r\n\tPOSITION 500,400\r\n\tFONT 80,white\r\n", script);
	}

	// A page set whose skip-to page is not its first page.
	class SkiptoLaterGenerator : DataGenerator
	{
		/// <summary>
		/// The asserted line shows the previous word's auto-pass landing on the starred behind*
		/// page, not on the first page ahead.
		/// </summary>
		public override string toGenInternal() { return "[ahead]\r\nAUTO_NEXT_PAGE behind*,10\r\n\r\n[behind*]\r\nCOMMAND B\r\n\r\n"; }
	}

	[Fact]
	public void FewWrongChoicesNoSentenceAndALaterSkiptoPageStillLink()
	{
		BasicWord one = word("one"), none = word("none");
		// one keeps a single wrong meaning and none has no wrong meanings and an eng2eng with only
		// a definition.
		one.wrongMeanings.RemoveRange(1, 2);
		none.wrongMeanings.Clear();
		none.eng2eng = new Eng2eng { definition = "nothing at all", sentence = null };
		DataGeneratorLinker linker = new DataGeneratorLinker("few");
		linker.add(new EntryFirstGenerator(options, one));
		linker.add(new SkiptoLaterGenerator());
		linker.add(new Eng2engContentsGenerator(options, none));
		linker.add(new BasicTestQuizGenerator(options, one, 1));
		linker.add(new BasicTestQuizGenerator(options, none, 1));
		linker.add(new CloseGenerator(options));
		string script = linker.toGen();
		assertLinked(script, "$back");
		Assert.Contains("[entry.first.one*]\r\nCONFIG\r\n\tAUTO_PASS_PAGE behind*,", script);
		// Three quiz_item images in all: two for one (right plus one wrong) and one for none.
		Assert.Equal(3, Regex.Matches(script, @"^IMAGE sys_images/quiz_item.png", RegexOptions.Multiline).Count);
		// With no wrong choice, none's quiz links only to its correct page and no incorrect page
		// is written at all.
		Assert.Contains("CLICK_PAGE basictest.R1.none.correct", script);
		Assert.DoesNotContain("basictest.R1.none.incorrect", script);
	}

	[Fact]
	public void OnlyTheLastGeneratorKeepsItsPlaceholders()
	{
		DataGeneratorLinker linker = new DataGeneratorLinker("gnc");
		// With two generators the second is last: its AUTO_NEXT_PAGE keeps $PAGEID_NEXT_SYMBOL$ as
		// the only placeholder, while the first generator's stop-next target is resolved to
		// guess&check_ahead.
		linker.add(new GuessAndCheckBeginGenerator(options));
		linker.add(new GuessAndCheckAheadGenerator(options));
		string script = linker.toGen();
		Assert.Contains("STOP_NEXT_PAGE guess&check_ahead,", script);
		Assert.Single(Regex.Matches(script, @"\$PAGEID_"));
		Assert.EndsWith("[guess&check_ahead]\r\nAUTO_NEXT_PAGE $PAGEID_NEXT_SYMBOL$,0\r\n\r\n", script);
	}

	[Fact]
	public void ErrorPageStacksALongMessageAndGoesBack()
	{
		string script = new ErrorGenerator("The lesson could not be loaded: the server did not answer in time.").toGen();
		Assert.Equal(new List<string> { "error" }, pages(script));
		// The long message becomes two TEXT lines at y 500 and 600, matched by [56]00.
		Assert.Equal(2, Regex.Matches(script, @"TEXT .*\r\n\tPOSITION 500,[56]00").Count);
		assertLinked(script, "$back");
	}

	static MenuItem item(SubType type, string text)
	{
		MenuItem menuItem = new MenuItem(type, text);
		// Parsing() runs before the item is returned; the shadowing test builds its items without
		// it.
		menuItem.Parsing();
		return menuItem;
	}

	[Fact]
	public void TalksetOfTwoChaptersLinksItsPages()
	{
		Menu menu = new Menu("Talk");
		// Fields are split by |; the second TITLEBAR starts the pages named talkset1.ch2.*, and
		// items with empty text or no audio must still link.
		menu.getBgItems().Add(item(null, "bg|talkset/bg.png"));
		menu.getMenuItems().AddRange(new[] {
			item(SubType.TITLEBAR, "At the shop|talkset/shop.png|audios/t1.mp3"),
			item(null, "Hello, can I help you?|icons/clerk.png|audios/s1.mp3"),
			item(SubType.SPEAKING, "Yes, I am looking for a warm coat for the winter that is coming soon.|icons/me.png|audios/s2.mp3"),
			item(SubType.SPEAKING, "|icons/me.png|audios/s3.mp3"),
			item(SubType.TITLEBAR, "At the bank|talkset/bank.png"),
			item(null, "Next, please.|icons/teller.png") });
		string script = new Talkset1Generator(new MenuTagWriterOptions(), menu).toGen();
		// A generator used alone keeps its next-page placeholder, so that target is allowed
		// outside the script.
		assertLinked(script, "$PAGEID_NEXT_SYMBOL$");
		Assert.Contains("[talkset1.ch2.0.titlebar]", script);
		Assert.Contains("IMAGE talkset/bank.png", script);
	}

	[Fact]
	public void ShadowingOfTwoItemsLinksItsPagesFromParsedItems()
	{
		Menu menu = new Menu("Greetings");
		menu.getMenuItems().Add(new MenuItem(null, "Good morning.|images/morning.png|audios/morning.mp3"));
		menu.getMenuItems().Add(new MenuItem(null, "See you tomorrow at the station near the old library.|images/bye.png|audios/bye.mp3"));
		string script = new Shadowing2Generator(new MenuTagWriterOptions { save = true, saveAll = true }, menu).toGen();
		assertLinked(script, "$PAGEID_NEXT_SYMBOL$");
		Assert.Contains("IMAGE images/morning.png", script);
		Assert.Contains("CLICK_MEDIAS audios/bye.mp3", script);
		Assert.Contains("shadowing2.1.LAST.main_record_3", script);
	}

	[Fact]
	public void ColoursAreReadByNameHexOrBareHex()
	{
		// Names are matched regardless of case ("WHITE", "Silver"), #RRGGBB and bare RRGGBB both
		// parse, and an unknown name returns the fallback given.
		Assert.Equal(new UnityEngine.Color(1, 1, 1), Libs.JColor.get("WHITE"));
		Assert.Equal(Libs.JColor.get("#C0C0C0"), Libs.JColor.get("Silver"));
		Assert.Equal(new UnityEngine.Color(0, 1, 1), Libs.JColor.get("00ffff"));
		Assert.Equal(UnityEngine.Color.black, Libs.JColor.get("no colour", UnityEngine.Color.black));
		// The first segment returned for "a ^strong^ word" reports #FFFF00, the constructor's
		// third argument.
		Assert.Equal("FFFF00", UnityEngine.ColorUtility.ToHtmlStringRGB(new TortevioString(50, "white", "#FFFF00").setString("a ^strong^ word")[0].getJColor()));
	}

	[Fact]
	public void TextIsCutAtSpacesWithinItsLength()
	{
		Assert.Equal(new[] { "short" }, StringCutter.cutInHalfIfLong("short", 45));
		// Text within the length stays as one piece; longer text is cut in two at a space: "one
		// two three four" with 10 gives "one two" and "three four".
		Assert.Equal(new[] { "one two", "three four" }, StringCutter.cutInHalfIfLong("one two three four", 10));
		// A 100-character run with no space still comes back as two pieces, and null input gives
		// null.
		Assert.Equal(2, StringCutter.cutInHalfIfLong(new string('x', 100), 45).Count);
		Assert.Null(StringCutter.cutInHalfIfLong(null, 45));
		// splits packs words into pieces of at most 6 characters and breaks a longer word hard:
		// "aa bb" (5), "cc", then "ddddddd" as "dddddd" and "d".
		Assert.Equal(new[] { "aa bb", "cc", "dddddd", "d" }, StringCutter.splits("aa bb cc ddddddd", 6));
		// The part matching -spect is wrapped in ^: inspect gives in^spect^.
		Assert.Equal("in^spect^", FlashXmlFunc.getRightMorXml("inspect", "in-", "-spect", false));
		// The pattern lacks its leading $, so that $ stays behind: a$PAGEID_NEXT_SYMBOL$b becomes
		// a$b; a null replacement leaves the text as it was.
		Assert.Equal("a$b", FlashXmlFunc.replaceAll("a$PAGEID_NEXT_SYMBOL$b", "PAGEID_NEXT_SYMBOL$", ""));
		Assert.Equal("keep $X$", FlashXmlFunc.replaceAll("keep $X$", "$X$", null));
	}
}
