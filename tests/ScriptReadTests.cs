/*
 * Writes scripts with TagWriter and reads them back with DorlebexReader.load behind
 * DorlebexReader.HEADER. sample() builds a two-page TagDorlebex that uses most tag kinds and
 * options, and the test compares the fields of each tag after the round trip. reader() resets the
 * engine and creates a ScreenLearn whose PreLoad flag is set before the reader exists, and the
 * round trip runs with that flag both on and off. The other tests cover how a page line closes the
 * previous page's last tag, header errors, and lines the reader cannot place.
 */
using System.Collections.Generic;
using System.IO;
using Libs;
using UnityEngine;
using Xunit;

// Scripts written by TagWriter read back by DorlebexReader.
public class ScriptReadTests
{
	/// <summary>
	/// Every load needs this header line before the pages; without it load throws IOException.
	/// </summary>
	const string H = DorlebexReader.HEADER + "\r\n";

	static DorlebexReader reader(bool preload)
	{
		EngineHost.Reset();
		// PreLoad is set on the scene's ScreenLearn before new DorlebexReader() is created.
		new GameObject("learn").AddComponent<ScreenLearn>().PreLoad = preload;
		return new DorlebexReader();
	}

	static TagDorlebex sample()
	{
		TagPage p1 = new TagPage("guess&check_begin");
		// This auto-pass on cnt equals 0 becomes the page's CONFIG tag, read back as tags[0].
		p1.setAutoPassPage("$PAGEID_SKIPTO_SYMBOL$", new Condition("cnt", ConditionSign.EQUALS, "0"));
		// Read-back expects getImagePath(1) to be the second path and getImagePath(2) to be null,
		// so paths count from 0 and an index past the end gives null.
		p1.add(new TagImage("images/bg.png", "tongtrans/recording4.spr,4").withPosition(new Position(500, 300, 800, 600, true))
			.withAlign(Halign.RIGHT, Valign.TOP).withBorder(30).withClickPage(new NextPage("close*", 500))
			.withLabel("^a^, b").withFont(60, "white", "#FFFF00").withDelay(1200).withLayer(new Layer(9))
			.withExtension(new Extension(ExtensionType.RECORD_SAVE, "f.mp3", "ALL-f.mp3")).addEffect(EffectType.QUIZ_ITEM));
		TagImage quiz = new TagImage();
		quiz.addImagePath("sys_images/quiz_item.png");
		quiz.setClickable("done", ConditionSign.EQUALS, "0");
		quiz.addClickMedia("sys_audios/click.mp3");
		quiz.addClickSetvar("done", "1");
		quiz.setID("q1");
		p1.add(quiz);
		p1.add(new TagText("Hello, world").withPosition(500, 900).withAlign(Halign.LEFT).withFont(49, "white", "#FFFF00").withDelay(0, 1500));
		p1.add(new TagSound("a.mp3", "b.mp3").withStopNextPage("$PAGEID_NEXT_SYMBOL$", 300));
		// An empty TagSound writes nothing: no bare "SOUND " line appears and the page reads back
		// with 7 tags, not 8.
		p1.add(new TagSound());
		p1.addSetvar("cnt", "+1");
		p1.addAutoNextPage("etymology.x.etymology last", 2001);
		TagPage p2 = new TagPage("close*");
		p2.setAutoPile(true);
		p2.addDelete("main_start");
		p2.add(new TagImage("sys_images/okbutton.png").withClickPage("$back"));
		p2.add(new TagCommand("B"));
		// The document name is not written; the text starts with the first page header.
		TagDorlebex doc = new TagDorlebex("[doc]");
		doc.addAll(new List<TagPage> { p1, p2 });
		return doc;
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void WrittenScriptReadsBackToSamePagesAndTags(bool preload)
	{
		string text = new TagWriter(sample()).toGen();
		Assert.StartsWith("[guess&check_begin]", text);
		Assert.DoesNotContain("SOUND \r\n", text);

		TagDorlebex doc = reader(preload).load(H + text);
		Assert.Equal(2, doc.getPages().Count);
		TagPage p1 = doc.getFirstPage();
		Assert.Equal("guess&check_begin", p1.getName());
		// Lookup by name returns the same object as the page list entry.
		Assert.Same(doc.getPage("close*"), doc.getPages()[1]);

		List<Tag> tags = p1.getTags();
		Assert.Equal(7, tags.Count);
		AutoPassPage pass = ((TagConfig)tags[0]).getAutoPassPage();
		Assert.Equal("$PAGEID_SKIPTO_SYMBOL$", pass.getPageid());
		Assert.Equal("cnt", pass.getCondition().getVar());
		Assert.Equal("0", pass.getCondition().getValue());

		TagImage img = (TagImage)tags[1];
		Assert.Equal(2, img.getImagePaths().Count);
		Assert.Equal("tongtrans/recording4.spr,4", img.getImagePath(1).getPath());
		Assert.Null(img.getImagePath(2));
		Position pos = img.getPosition();
		// The (int) casts read back 800 as the width maximum and 600 as the height minimum.
		Assert.Equal(new int[] { 500, 300, 800, 600 }, new int[] { pos.getX(), pos.getY(), (int)pos.getWidth().getMax(), (int)pos.getHeight().getMin() });
		Assert.True(pos.IsFull());
		// Assert.Same: the reader must return the shared Halign and Valign instances.
		Assert.Same(Halign.RIGHT, img.getAlign_Halign());
		Assert.Same(Valign.TOP, img.getAlign_Valign());
		Assert.Equal(30, img.getBorder());
		Assert.Equal("close*", img.getClickPage().getPageid());
		Assert.Equal(500, img.getClickPage().getDelay());
		Assert.Equal("^a^, b", img.getLabel_Text());
		Assert.Equal(60, img.getFont_Size());
		Assert.Equal("white", img.getFont_Color());
		Assert.Equal(1200, img.getDelay_Start());
		Assert.Equal(9, img.getLayer().getLayerNum());
		Assert.True(img.getExtension().equals(ExtensionType.RECORD_SAVE));
		Assert.Equal("ALL-f.mp3", img.getExtension().getFilenameAll());
		Assert.True(img.getEffectList()[0].equals(EffectType.QUIZ_ITEM));

		TagImage quiz = (TagImage)tags[2];
		Assert.Equal("q1", quiz.getID());
		Assert.True(quiz.getClickable().isValid());
		Assert.Equal("done", quiz.getClickable().getVar());
		Assert.Equal("sys_audios/click.mp3", quiz.getClickMedia(0));
		Assert.Equal("1", quiz.getClickSetVars()[0].getValue());

		TagText txt = (TagText)tags[3];
		Assert.Equal("Hello, world", txt.getText());
		Assert.Same(Halign.LEFT, txt.getAlign());
		Assert.Equal("#FFFF00", txt.getFont_StrongColor());
		Assert.Equal(1500, txt.getDelay_End());
		Assert.Equal(900, txt.getPosition().getY());

		TagSound snd = (TagSound)tags[4];
		Assert.Equal(new List<string> { "a.mp3", "b.mp3" }, snd.getUrls());
		Assert.Equal("$PAGEID_NEXT_SYMBOL$", snd.getStopNextPage().getPageid());
		Assert.Equal(300, snd.getStopNextPage().getDelay());
		Assert.Equal("+1", ((TagSetVar)tags[5]).getValue());
		Assert.Equal("etymology.x.etymology last", ((TagAutoNextPage)tags[6]).getPageid());
		Assert.Equal(2001, ((TagAutoNextPage)tags[6]).getDelay());

		List<Tag> close = doc.getPage("close*").getTags();
		// setAutoPile and addDelete end up in one CONFIG tag placed first, then the image and the
		// command: 3 tags.
		Assert.Equal(3, close.Count);
		Assert.True(((TagConfig)close[0]).isAutoPile());
		Assert.Equal(new List<string> { "main_start" }, ((TagConfig)close[0]).getDeleteList());
		Assert.Equal("$back", ((TagImage)close[1]).getClickPage().getPageid());
		Assert.Equal("B", ((TagCommand)close[2]).getCommand());
	}

	[Fact]
	public void PageLineEndsTheLastTagOfThePreviousPage()
	{
		TagDorlebex doc = reader(false).load(H + "[p1]\r\nIMAGE a.png\r\nAUTO_NEXT_PAGE p2,10\r\nTEXT t\r\n[p2]\r\n\tID x\r\nCOMMAND B\r\n");
		TagPage p1 = doc.getPage("p1");
		// Expected: p1 holds the image, the auto-next line in its written place and the text, 3
		// tags.
		Assert.IsType<TagAutoNextPage>(p1.getTags()[1]);
		Assert.Equal(3, p1.getTags().Count);
		// The page line ends p1's last tag: it is neither added to p2 nor given p2's property.
		Assert.Single(doc.getPage("p2").getTags());
		Assert.Null(((TagText)p1.getTags()[2]).getID());
	}

	[Fact]
	public void HeaderErrorsThrowAndUnknownLinesAreRecorded()
	{
		// A missing header and a header repeated after a page both throw IOException.
		Assert.Throws<IOException>(() => reader(true).load("[p1]\r\nCOMMAND B\r\n"));
		Assert.Throws<IOException>(() => reader(true).load(H + "[p1]\r\n" + H));

		DorlebexReader r = reader(true);
		// A # line before the header is allowed; the unknown line is kept verbatim in getErrLines,
		// its indented ID y is dropped with it, and COMMAND B is p1's only tag.
		TagDorlebex doc = r.load("# comment\r\n" + H + "[p1]\r\nWHATEVER x\r\n\tID y\r\nCOMMAND B\r\n");
		Assert.Equal(new List<string> { "WHATEVER x" }, r.getErrLines());
		Assert.IsType<TagCommand>(Assert.Single(doc.getPage("p1").getTags()));
	}
}
