/*
 * Drives ScreenLearn through whole scripts and then advances time with EngineHost. The scripts are
 * either linked from quiz generators or written with TagWriter behind DorlebexReader.HEADER. After
 * each step the tests read the current page name, the TagImageObject and TagTextObject children
 * under LearnObjects, and TagPlayer variables. Every test gets its screen from screen(), which
 * calls EngineHost.Reset before creating anything. The toggle test relies on this, since it
 * expects the variable choice to be unset before any tap. Together the tests cover answer marking,
 * timed page changes, auto-pass conditions, toggle set-vars, sound-driven next pages, piling and
 * deleting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scripts played on the learning screen: quiz answers, auto-pass pages, toggles, piling and deleting.
public class LearnScreenTests
{
	/// <summary>
	/// LearnObjects is made a child of the screen object; every rendered tag object is later looked
	/// up under it, and the close test expects it to hold none after leaving.
	/// </summary>
	static ScreenLearn screen()
	{
		EngineHost.Reset();
		GameObject go = new GameObject("ScreenLearn");
		ScreenLearn s = go.AddComponent<ScreenLearn>();
		s.LearnObjects = new GameObject("LearnObjects");
		s.LearnObjects.transform.SetParent(go.transform);
		return s;
	}

	/// <summary>
	/// Entry index 1 and one pronunciation path built from the entry, e.g. "apple" gives
	/// audios/apple.mp3; with three wrong meanings the apple page shows four labelled choice boxes.
	/// </summary>
	static BasicWord word(string entry, string meaning, params string[] wrong)
	{
		BasicWord w = new BasicWord { entry = entry, entryidx = 1, meaning = meaning, shortmeaning = meaning };
		w.wrongMeanings.AddRange(wrong);
		w.pronunciations.Add(new Pronunciation("audios/" + entry + ".mp3"));
		return w;
	}

	// Quizzes on two words, then the close page, as the generators link them.
	static ScreenLearn playQuiz()
	{
		TagWriterOptions options = new TagWriterOptions();
		DataGeneratorLinker linker = new DataGeneratorLinker("quiz");
		linker.add(new BasicTestQuizGenerator(options, word("apple", "사과", "배", "포도", "딸기"), 1));
		linker.add(new BasicTestQuizGenerator(options, word("inspect", "검사하다", "존경하다", "기대하다", "수입하다"), 1));
		linker.add(new CloseGenerator(options));
		ScreenLearn s = screen();
		s.Play(linker.toGen());
		// The short run lets the first page render before any caller reads it.
		EngineHost.Run(0.1f);
		return s;
	}

	/// <summary>
	/// GetComponentsInChildren without includeInactive skips inactive children, so hidden objects
	/// drop out of every count taken through this helper.
	/// </summary>
	static TagImageObject[] images(ScreenLearn s) { return s.LearnObjects.GetComponentsInChildren<TagImageObject>(); }

	// The open quiz choice whose tapped look is quiz_correct (right) or quiz_incorrect (wrong).
	static Toggle choice(ScreenLearn s, bool right)
	{
		// Matches on the second image path (index 1) of each tag image, then takes the first
		// Toggle still enabled; First throws once a tap has disabled all choices, so this is only
		// usable before answering a page.
		return images(s).Where(o => o.tagImage.isValid(1) && o.tagImage.getImagePath(1).getPath().Contains(right ? "quiz_correct" : "quiz_incorrect"))
			.Select(o => o.GetComponent<Toggle>()).First(t => t != null && t.enabled);
	}

	[Fact]
	public void RightAnswerMarksItPilesAndGoesOnToTheNextQuestionThenTheClosePageLeaves()
	{
		ScreenLearn s = playQuiz();
		Assert.Equal("basictest.R1.apple", s.getPage().getName());
		// Four labelled boxes: the right meaning plus the three wrong ones passed to word().
		Assert.Equal(4, images(s).Count(o => o.Image.sprite.name == "rounded_sqaure1" && o.Label.text != ""));
		Toggle right = choice(s, true);
		Vector3 at = right.transform.localPosition;
		right.isOn = true;
		// Setting isOn runs the toggle's handler at once: every choice is already disabled before
		// any time passes.
		Assert.All(s.LearnObjects.GetComponentsInChildren<Toggle>(), t => Assert.False(t.enabled));
		EngineHost.Run(0.1f);
		Assert.Equal("basictest.R1.apple.correct", s.getPage().getName());
		TagImageObject mark = images(s).Last(o => o.Toggled.sprite != null && o.Toggled.sprite.name == "quiz_correct");
		// The correct mark is placed at exactly the local position of the tapped choice.
		Assert.Equal(at, mark.transform.localPosition);
		Assert.Contains(images(s), o => o.Image.sprite.name == "quiz_good");
		// The count is 4 + 1: one labelled rounded box more than the four counted before the tap.
		Assert.Equal(4 + 1, images(s).Count(o => o.Label.text != "" && o.Image.sprite.name == "rounded_sqaure1"));
		// A right answer adds 1 to correct_cnt and stores "pass" under the test-pass variable for
		// ("apple", 1).
		Assert.Equal(1, TagPlayer.getInstance().getVarInt("correct_cnt", 0));
		Assert.Equal("pass", TagPlayer.getInstance().getVar(AppTagWriterConf.getEntryTestPassVar("apple", 1)));
		// 2.1 s later the next question page is shown and images of the correct page such as
		// quiz_good are gone.
		EngineHost.Run(2.1f);
		Assert.Equal("basictest.R1.inspect", s.getPage().getName());
		Assert.DoesNotContain(images(s), o => o.Image.sprite.name == "quiz_good");

		// The last question's answer leads to the close page, whose OK button leaves the screen.
		choice(s, true).isOn = true;
		EngineHost.Run(2.5f);
		Assert.Equal("close*", s.getPage().getName());
		// Single also checks that the close page shows exactly one okbutton image.
		images(s).Single(o => o.Image.sprite.name == "okbutton").GetComponent<Button>().onClick.Invoke();
		EngineHost.Run(0.1f);
		Assert.False(s.gameObject.activeSelf);
		// includeInactive is true here, so leaving must remove every TagObject rather than merely
		// hide it.
		Assert.Empty(s.LearnObjects.GetComponentsInChildren<TagObject>(true));
	}

	[Fact]
	public void WrongAnswerShowsTheIncorrectPagesAndMarksTheWordNotpass()
	{
		ScreenLearn s = playQuiz();
		// The wrong path mirrors the right one: "notpass", incorrect_cnt 1 and correct_cnt still
		// 0; the page name carries a suffix after "incorrect.", so only the prefix is compared.
		choice(s, false).isOn = true;
		EngineHost.Run(0.1f);
		Assert.StartsWith("basictest.R1.apple.incorrect.", s.getPage().getName());
		Assert.Contains(images(s), o => o.Image.sprite.name == "quiz_oops");
		Assert.Equal("notpass", TagPlayer.getInstance().getVar(AppTagWriterConf.getEntryTestPassVar("apple", 1)));
		Assert.Equal(1, TagPlayer.getInstance().getVarInt("incorrect_cnt", 0));
		Assert.Equal(0, TagPlayer.getInstance().getVarInt("correct_cnt", 0));
		// Timing traced: 0.1 s after the tap the first incorrect page, 0.6 s later a second one
		// showing the right meaning with the quiz_correct mark, and 1.6 s after that the next
		// word's question.
		EngineHost.Run(0.6f);
		Assert.StartsWith("basictest.R1.apple.incorrect2.", s.getPage().getName());
		Assert.Contains(images(s), o => o.Toggled.sprite != null && o.Toggled.sprite.name == "quiz_correct" && o.Label.text == "사과");
		EngineHost.Run(1.6f);
		Assert.Equal("basictest.R1.inspect", s.getPage().getName());
	}

	[Fact]
	public void ZoomMoveFromWithOnlyXAndYMovesTheImageAndKeepsItsButton()
	{
		ScreenLearn s = screen();
		// Page a holds an okbutton at 500,500 that clicks to b, with a ZOOM_MOVE_FROM effect
		// giving only x and y offsets; the effect component must be added and the button must
		// still lead to b.
		s.Play(DorlebexReader.HEADER + "\n[a]\nIMAGE sys_images/okbutton.png\n\tPOSITION 500,500\n\tCLICK_PAGE b\n\tEFFECT ZOOM_MOVE_FROM,+100,+50\n[b]\nTEXT b\n");
		EngineHost.Run(0.1f);
		Assert.NotNull(images(s).Single().GetComponent<ZoomMoveEffect>());
		images(s).Single().GetComponent<Button>().onClick.Invoke();
		EngineHost.Run(0.1f);
		Assert.Equal("b", s.getPage().getName());
	}

	[Fact]
	public void PageIsPassedOverWhileItsConditionHoldsAndShownOtherwise()
	{
		// Three pages cycle every 300 ms: first sets seen=1 and done=no, quiz adds 2 to seen and
		// auto-passes to after while done equals yes, after sets done=yes and goes back to quiz.
		TagDorlebex script = new TagDorlebex("pass");
		TagPage first = new TagPage("first");
		first.add(new TagText("first"));
		first.addSetvar("seen", "1");
		first.addSetvar("done", "no");
		first.addAutoNextPage("quiz", 300);
		TagPage quiz = new TagPage("quiz");
		quiz.setAutoPassPage("after", new Condition("done", ConditionSign.EQUALS, "yes"));
		quiz.add(new TagText("quiz"));
		quiz.addSetvar("seen", "+2");
		quiz.addAutoNextPage("after", 300);
		TagPage after = new TagPage("after");
		after.add(new TagText("after"));
		after.addSetvar("done", "yes");
		after.addAutoNextPage("quiz", 300);
		script.add(first); script.add(quiz); script.add(after);
		ScreenLearn s = screen();
		s.Play(DorlebexReader.HEADER + "\n" + new TagWriter(script).toGen());
		EngineHost.Run(0.1f);
		Assert.Equal("first", s.getPage().getName());
		EngineHost.Run(0.3f);
		Assert.Equal("quiz", s.getPage().getName());
		Assert.Equal("quiz", s.LearnObjects.GetComponentsInChildren<TagTextObject>().Single().Label.text);
		EngineHost.Run(0.3f);
		Assert.Equal("after", s.getPage().getName());
		EngineHost.Run(0.3f);
		// "done" is now "yes": the way back to quiz passes over it to after again, and its "+2" is not added again.
		Assert.Equal("after", s.getPage().getName());
		// 3 = 1 from first + 2 from the single visit to quiz made while done was still "no".
		Assert.Equal(3, TagPlayer.getInstance().getVarInt("seen", 0));
		Assert.Equal("after", s.LearnObjects.GetComponentsInChildren<TagTextObject>().Single().Label.text);
	}

	[Fact]
	public void ToggleSetsItsVariablesOnAndOff()
	{
		TagPage page = new TagPage("cards");
		TagImage card = new TagImage("sys_images/precheck_card.png", "sys_images/precheck_card_selected.png");
		// Each SetVar pairs an on value with an off value: choice goes to A when toggled on and
		// "none" when off, while picked, whose off value is null, is expected to be unset again on
		// toggle-off.
		card.setClickSetVars(new System.Collections.Generic.List<SetVar> { new SetVar("choice", "A", "none"), new SetVar("picked", "+1", null) });
		page.add(card);
		ScreenLearn s = screen();
		s.Play(DorlebexReader.HEADER + "\n" + new TagWriter(page).toGen());
		EngineHost.Run(0.1f);
		Toggle toggle = images(s).Single().GetComponent<Toggle>();
		Assert.False(toggle.isOn);
		Assert.Null(TagPlayer.getInstance().getVar("choice"));
		toggle.isOn = true;
		Assert.Equal("A", TagPlayer.getInstance().getVar("choice"));
		Assert.Equal(1, TagPlayer.getInstance().getVarInt("picked", 0));
		toggle.isOn = false;
		Assert.Equal("none", TagPlayer.getInstance().getVar("choice"));
		Assert.Null(TagPlayer.getInstance().getVar("picked"));
		EngineHost.Run(0.1f);
		// Toggling sets variables only; the page stays the same.
		Assert.Equal("cards", s.getPage().getName());
	}

	[Fact]
	public void SoundEndGoesToItsStopNextPageWhichPilesAndDeletesTheListedIds()
	{
		TagDorlebex script = new TagDorlebex("pile");
		TagPage a = new TagPage("a");
		TagText keep = new TagText("keep"); keep.setID("k");
		TagText gone = new TagText("gone"); gone.setID("g");
		a.add(keep); a.add(gone);
		a.add(new TagSound("audios/x.mp3").withStopNextPage(new NextPage("b", 200)));
		TagPage b = new TagPage("b");
		// b piles onto a's objects and deletes the one with ID g, so the texts left in order are
		// a's "keep" followed by b's "new".
		b.setAutoPile(true);
		b.addDelete("g");
		b.add(new TagText("new"));
		script.add(a); script.add(b);
		ScreenLearn s = screen();
		s.Play(DorlebexReader.HEADER + "\n" + new TagWriter(script).toGen());
		// The sound plays for its 1 s clip, then the page waits its 200 ms.
		EngineHost.Run(1.1f);
		Assert.Equal("a", s.getPage().getName());
		EngineHost.Run(0.2f);
		Assert.Equal("b", s.getPage().getName());
		Assert.Equal(new[] { "keep", "new" }, s.LearnObjects.GetComponentsInChildren<TagTextObject>().Select(o => o.Label.text));
	}
}
