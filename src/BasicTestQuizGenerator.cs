/*
 * Generates one word's multiple-choice quiz as a single bundle: a question page, a correct page,
 * and two incorrect pages for each wrong choice. toGenInternal first fills answerXY and wrongXY
 * with labels placed in a 2x2 grid. The page builders then read those fields, so they must run
 * after initQuizItems. Page ids combine the round number and the word's entry, and button clicks
 * and automatic moves link the pages through these ids. Answer counters and the entry's pass
 * variable are kept in page variables.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class BasicTestQuizGenerator : DataGenerator
{
	private TagWriterOptions options;
	private BasicWord word = null;
	private int roundnum;

	private string entry;
	private int? entryidx;

	/// <summary>
	/// At most three wrong choices are used, so together with the answer no more than four grid
	/// slots are filled.
	/// </summary>
	private const int WRONG_CNT = 3;
	private QuizItem answerXY;
	private QuizItem[] wrongXY = new QuizItem[WRONG_CNT];

	public BasicTestQuizGenerator(TagWriterOptions options, BasicWord word, int roundnum)
	{
		this.options = options;
		this.word = word;
		this.roundnum = roundnum;
		this.entry = (word != null ? word.getEntry() : null);
		this.entryidx = (word != null ? word.getEntryidx() : null);
	}
	/// <summary>
	/// Question page id: round 2 gives "basictest.R2." followed by entry2line of the entry. The
	/// other ids append .incorrect.N, .incorrect2.N or .correct to that same stem.
	/// </summary>
	private string getPageid()
	{
		return "basictest.R" + roundnum + "." + AppTagWriterConf.entry2line(entry);
	}
	private string getPageidIncorrect(int nextidx)
	{
		return "basictest.R" + roundnum + "." + AppTagWriterConf.entry2line(entry) + ".incorrect." + nextidx;
	}
	private string getPageidIncorrect2(int nextidx)
	{
		return "basictest.R" + roundnum + "." + AppTagWriterConf.entry2line(entry) + ".incorrect2." + nextidx;
	}

	private string getPageidCorrect()
	{
		return "basictest.R" + roundnum + "." + AppTagWriterConf.entry2line(entry) + ".correct";
	}
	/// <summary>
	/// Shared page variable: the question page sets it to "true" and every choice click sets it to
	/// "false", so only the first click on a question counts.
	/// </summary>
	private string getClickableVar()
	{
		return "test.clickable";
	}

	public void initQuizItemsOld(bool isKorean)
	{
		int answerIdx = UnityEngine.Random.Range(0, WRONG_CNT);
		bool isAnswerInit = false;
		int quizItemIdx = -1;

		int wrongCnt = word.getWrongCnt(isKorean);

		if (wrongCnt > 0)
		{
			for (int i = 0; i < wrongCnt && i < WRONG_CNT; i++)
			{
				if (!isAnswerInit) { if (answerIdx <= i || i == wrongCnt - 1) { answerXY = getQuizItem(quizItemIdx++, (isKorean ? word.getShortmeaning() : entry)); isAnswerInit = true; } }
				wrongXY[i] = getQuizItem(quizItemIdx++, word.getWrong(i, isKorean));
			}
		}
	}
	/// <summary>
	/// Places the answer among the wrong choices by drawing a random slot answerIdx in 0..3. The
	/// answer goes in before wrong choice answerIdx, or after the last wrong choice when answerIdx
	/// lies past them. quizItemIdx counts grid slots as they fill.
	/// </summary>
	public void initQuizItems(bool isKorean)
	{
		int answerIdx = UnityEngine.Random.Range(0, WRONG_CNT + 1);
		bool isAnswerInit = false;
		int quizItemIdx = 0;

		// Example: 5 wrong choices give wrongCnt 3, and with answerIdx 1 the slots become wrong0,
		// answer, wrong1, wrong2. With 2 wrong choices and answerIdx 3, the answer takes slot 2,
		// right after wrong1.
		int wrongCnt = Math.Min(word.getWrongCnt(isKorean), WRONG_CNT);
		wrongXY = new QuizItem[wrongCnt];

		if (wrongCnt > 0)
		{
			for (int i = 0; i < wrongCnt && i < WRONG_CNT; i++)
			{
				if (!isAnswerInit && answerIdx == i) { answerXY = getQuizItem(quizItemIdx++, (isKorean ? word.getShortmeaning() : entry)); isAnswerInit = true; }
				wrongXY[i] = getQuizItem(quizItemIdx++, word.getWrong(i, isKorean));
				if (!isAnswerInit && i == wrongCnt - 1) { answerXY = getQuizItem(quizItemIdx++, (isKorean ? word.getShortmeaning() : entry)); isAnswerInit = true; }
			}
		}
		// A word without wrong choices still gets its answer, in the first slot.
		if (!isAnswerInit) answerXY = getQuizItem(quizItemIdx++, (isKorean ? word.getShortmeaning() : entry));
	}

	public override string toGenInternal()
	{
		// An image word asks for its entry (isKorean false); any other word asks for its short
		// meaning.
		if (word.isBasicImage()) initQuizItems(false);
		else initQuizItems(true);

		TagDorlebex dorlebex = new TagDorlebex("basicTestQuiz");
		TagPage questionPage = getQuestionGen();
		TagPage correctPage = getCorrectGen();
		List<TagPage> incorrectPageList = getIncorrectGenList();

		dorlebex.add(questionPage);
		dorlebex.add(correctPage);
		dorlebex.addAll(incorrectPageList);

		return new TagWriter(dorlebex).toGen();
	}
	private TagPage getQuestionGen()
	{
		TagPage tagPage = new TagPage(getPageid());
		// Requires entryidx to have a value. The page is passed over to the next page when this
		// entry is already marked pass, for example after a right answer in an earlier round.
		tagPage.setAutoPassPage("$PAGEID_NEXT_SYMBOL$", new Condition(AppTagWriterConf.getEntryTestPassVar(entry, entryidx.Value), ConditionSign.EQUALS, "pass"));
		tagPage.addAll(AppTagWriterConf.getLogoAndBar("Basic Test " + (roundnum == 1 ? "1st Round" : "2nd Round")));
		TagImage bg = new TagImage("images/learning_bg.png");
		tagPage.add(bg);
		tagPage.addSetvar(getClickableVar(), "true");

		TagImage basicImage;
		// An image word shows its first image as the prompt. Otherwise the entry appears as text,
		// with every pronunciation URL queued on one sound.
		if (word.isBasicImage())
		{
			if (word.getImageSize() > 0)
			{
				TagImage image = new TagImage(word.images[0].getImgUrl_forService()).withPosition(new Position(500, 300, 500, 500, false)).addEffect(EffectType.FLOATING).withBorder(30);
				tagPage.add(image);
			}
		}
		else
		{
			TagSound sound = new TagSound();
			for (int i = 0; i < word.getPronunciationSize(); i++) sound.addUrl(word.pronunciations[i].getProUrl_forService());
			tagPage.add(sound);

			tagPage.add(new TagText(entry).withPosition(500, 300).withFont(100, "white").addEffect(EffectType.FLOATING));
		}

		// On click, the answer button swaps to the correct image, plays the correct sound and
		// locks further clicks, then moves to the correct page.
		basicImage = new TagImage();
		basicImage.addImagePath("sys_images/quiz_item.png");
		basicImage.addImagePath("sys_images/quiz_correct.png");
		basicImage.setClickable(getClickableVar(), ConditionSign.EQUALS, "true");
		basicImage.addClickMedia("sys_audios/effect_correct.mp3");
		basicImage.addClickSetvar(getClickableVar(), "false");
		basicImage.addEffect(EffectType.QUIZ_ITEM);

		basicImage.setLabel(answerXY.getLabel()); basicImage.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "black"); basicImage.setPosition(new Position(answerXY.getX(), answerXY.getY()));
		basicImage.setClickPage(new NextPage(getPageidCorrect()));
		tagPage.add(basicImage);

		// initQuizItems sizes wrongXY to the word's wrong choices, so every slot is filled.
		for (int i = 0; i < wrongXY.Length; i++)
		{
			TagImage topimage = new TagImage("sys_images/quiz_item.png");
			topimage.addImagePath("sys_images/quiz_incorrect.png");
			topimage.setClickable(getClickableVar(), ConditionSign.EQUALS, "true");
			topimage.addClickMedia("sys_audios/effect_incorrect.mp3");
			topimage.addClickSetvar(getClickableVar(), "false");
			topimage.addEffect(EffectType.QUIZ_ITEM);

			topimage.setLabel(wrongXY[i].getLabel()); topimage.setFont(AppTagWriterConf.getSizeOfQuizItem(wrongXY[i].getLabel()), "black"); topimage.setPosition(new Position(wrongXY[i].getX(), wrongXY[i].getY()));
			// Wrong choice i leads to its own pair of incorrect pages, numbered i.
			topimage.setClickPage(new NextPage(getPageidIncorrect(i)));
			tagPage.add(topimage);
		}

		// In automation the answer alternates by sequence parity (always right without wrong
		// choices); a wrong pick always goes to the first incorrect page.
		if (options.IsAutomation())
		{
			bool isCorrect = options.nextSeq() % 2 == 0 || wrongXY.Length == 0;
			// Delays scale with the short rate; for example, rate 0.5 gives a delay of 500.
			int delay = (int)(1000 * options.getShortRate());
			tagPage.add(new TagSound(isCorrect ? "sys_audios/effect_correct.mp3" : "sys_audios/effect_incorrect.mp3").withDelay(delay));
			tagPage.add(new TagAutoNextPage((isCorrect ? getPageidCorrect() : getPageidIncorrect(0)), delay));
		}
		return tagPage;
	}
	private TagPage getCorrectGen()
	{
		// The correct page auto-piles and marks the entry pass, so later question pages for this
		// entry are passed over. It shows the answer highlighted and a good mark.
		TagPage tagPage = new TagPage(getPageidCorrect());
		tagPage.setAutoPile(true);
		tagPage.addSetvar(AppTagWriterConf.getEntryTestPassVar(entry, entryidx.Value), "pass");

		TagImage resultedImg = new TagImage("sys_images/quiz_correct.png");
		resultedImg.setClickable(getClickableVar(), ConditionSign.EQUALS, "true");
		resultedImg.setLabel(answerXY.getLabel()); resultedImg.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "white"); resultedImg.setPosition(new Position(answerXY.getX(), answerXY.getY()));
		tagPage.add(resultedImg);

		TagImage okimg = new TagImage("sys_images/quiz_good.png"); okimg.setPosition(new Position(850, 150));
		tagPage.add(okimg);

		// It moves on after 2000 times the short rate. correct_cnt rises by one, and the point
		// variable rises by 30 in round 1 or by 10 otherwise.
		tagPage.addAutoNextPage("$PAGEID_NEXT_SYMBOL$", (int)(2000 * options.getShortRate()));
		tagPage.add(new TagSetVar("correct_cnt", "+1"));
		tagPage.add(new TagSetVar(AppTagWriterConf.getLPointVar(), (roundnum == 1 ? "+30" : "+10")));
		return tagPage;
	}
	private List<TagPage> getIncorrectGenList()
	{
		List<TagPage> result = new List<TagPage>();
		// For each wrong choice i there are two pages: the first marks the picked choice wrong,
		// the second reveals the answer.
		for (int i = 0; i < wrongXY.Length; i++)
		{
			TagPage tagPageFirst = new TagPage(getPageidIncorrect(i));
			tagPageFirst.setAutoPile(true);
			// The first page hands over to its second page after 500 times the short rate. It
			// records the miss three ways: the entry's wrong counter +1, the pass variable set to
			// notpass, and incorrect_cnt +1.
			tagPageFirst.addAutoNextPage(getPageidIncorrect2(i), (int)(500 * options.getShortRate()));
			tagPageFirst.addSetvar(AppTagWriterConf.getBasicTestWrongCntVar(entry, entryidx.Value), "+1");
			tagPageFirst.addSetvar(AppTagWriterConf.getEntryTestPassVar(entry, entryidx.Value), "notpass");
			TagImage topimageRemove = new TagImage(new string[] { "sys_images/quiz_incorrect.png" });
			topimageRemove.setClickable(getClickableVar(), ConditionSign.EQUALS, "true");
			topimageRemove.setLabel(wrongXY[i].getLabel()); topimageRemove.setFont(AppTagWriterConf.getSizeOfQuizItem(wrongXY[i].getLabel()), "black"); topimageRemove.setPosition(new Position(wrongXY[i].getX(), wrongXY[i].getY()));
			tagPageFirst.add(topimageRemove);

			TagImage wrongimg = new TagImage("sys_images/quiz_oops.png");
			wrongimg.setPosition(new Position(850, 150));
			tagPageFirst.add(wrongimg);

			tagPageFirst.add(new TagSetVar("incorrect_cnt", "+1"));
			result.Add(tagPageFirst);

			TagPage tagPageSecond = new TagPage(getPageidIncorrect2(i));
			tagPageSecond.setAutoPile(true);
			// The second page shows the answer for 1500 times the short rate, then the bundle
			// moves on to the next page.
			tagPageSecond.addAutoNextPage("$PAGEID_NEXT_SYMBOL$", (int)(1500 * options.getShortRate()));

			TagImage answerimg = new TagImage("sys_images/quiz_answer.png");
			answerimg.setClickable(getClickableVar(), ConditionSign.EQUALS, "true");
			answerimg.setLabel(answerXY.getLabel()); answerimg.setFont(AppTagWriterConf.getSizeOfQuizItem(answerXY.getLabel()), "black"); answerimg.setPosition(new Position(answerXY.getX(), answerXY.getY()));
			tagPageSecond.add(answerimg);
			result.Add(tagPageSecond);
		}
		return result;
	}
	/// <summary>
	/// Maps a slot number onto a 2x2 grid: 0 top-left (330,700), 1 top-right (670,700), 2
	/// bottom-left (330,850), and any other value bottom-right (670,850).
	/// </summary>
	public QuizItem getQuizItem(int idx, string label)
	{
		if (idx == 0) return new QuizItem(330, 700, label);
		else if (idx == 1) return new QuizItem(670, 700, label);
		else if (idx == 2) return new QuizItem(330, 850, label);
		else return new QuizItem(670, 850, label);
	}
}
