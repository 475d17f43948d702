/*
 * Generates a word's collocation pages as one bundle, or nothing when the word has none. For each
 * collocation, up to the options' maximum, toGenInternal builds up to three pages. A normal page
 * plays the first sound; a next page plays the remaining sounds and shows the phrase text; unless
 * stop is off, a history page plays all sounds for browsing. makePageGen fills each page and
 * decides whether to keep it. The page-id helpers wrap sequence numbers around, so the left and
 * right buttons cycle through the collocations.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

public class CollocationsContentsGenerator : DataGenerator
{
	private TagWriterOptions options = null;
	private BasicWord word = null;

	public CollocationsContentsGenerator(TagWriterOptions options, BasicWord word)
	{
		this.options = options;
		this.word = word;
	}

	private string getPageid(int seq, int lastSeq)
	{
		// Wraps seq into 0..lastSeq and tags the last one: with lastSeq 2, seq 3 gives ".0" and
		// seq -1 gives ".2.LAST". The two helpers below wrap the same way.
		if (seq > lastSeq) seq = 0;
		if (seq < 0) seq = lastSeq;

		return "collocations." + AppTagWriterConf.entry2line(word.getEntry()) + "." + seq + (seq == lastSeq ? ".LAST" : "");
	}
	private string getPageidHis(int seq, int lastSeq)
	{
		if (seq > lastSeq) seq = 0;
		if (seq < 0) seq = lastSeq;

		return "collocations." + AppTagWriterConf.entry2line(word.getEntry()) + ".his." + seq + (seq == lastSeq ? ".LAST" : "");
	}
	private string getPageidNext(int seq, int lastSeq)
	{
		if (seq > lastSeq) seq = 0;
		if (seq < 0) seq = lastSeq;

		return "collocations." + AppTagWriterConf.entry2line(word.getEntry()) + ".next." + seq + (seq == lastSeq ? ".LAST" : "");
	}

	public override string toGenInternal()
	{
		// Returning null makes DataGeneratorLinker.add drop this generator, because the linker
		// keeps only generators that produce output.
		if (word.getCollocationSize() == 0) return null;

		TagDorlebex dorlebex = new TagDorlebex("collocations");
		int cnt = word.getCollocationSize();
		// A maximum of 0 or less means no limit. For example, 7 collocations with a maximum of 5
		// give pages only for indexes 0..4.
		if (options.getMaxConCnt() > 0) cnt = Math.Min(cnt, options.getMaxConCnt());
		int lastSeq = cnt - 1;
		for (int i = 0; i < cnt; i++)
		{
			TagPage normalItemPage = new TagPage(getPageid(i, lastSeq), PageType.NORMAL);
			// Requires the entry index to have a value. Normal pages are passed over when the
			// entry is already marked pass.
			normalItemPage.setAutoPassPage("$PAGEID_NEXT_SYMBOL$", new Condition(AppTagWriterConf.getEntryTestPassVar(word.getEntry(), word.getEntryidx().Value), ConditionSign.EQUALS, "pass"));
			if (makePageGen(normalItemPage, word.collocations[i], i, lastSeq)) dorlebex.add(normalItemPage);

			TagPage nextItemPage = new TagPage(getPageidNext(i, lastSeq), PageType.NEXT);
			if (makePageGen(nextItemPage, word.collocations[i], i, lastSeq)) dorlebex.add(nextItemPage);

			if (!options.isWithoutStop())
			{
				TagPage historyItemPage = new TagPage(getPageidHis(i, lastSeq), PageType.HISTORY);
				if (makePageGen(historyItemPage, word.collocations[i], i, lastSeq)) dorlebex.add(historyItemPage);
			}
		}

		return new TagWriter(dorlebex).toGen();
	}

	private bool makePageGen(TagPage tagPage, Collocation collocation, int seq, int lastSeq)
	{
		// Next pages are set to auto-pile and get no background; only normal and history pages
		// draw the background and the image.
		if (tagPage.isNext()) tagPage.setAutoPile(true);
		if (tagPage.isNormalOrHistory()) tagPage.add(new TagImage(new string[] { "images/learning_bg.png" }));
		TagSound tagSoundIfNormal = new TagSound();
		TagSound tagSoundIfNext = new TagSound();
		TagSound tagSoundIfHistory = new TagSound();
		// Sound 0 goes to the normal page, sounds 1 onward go to the next page, and every sound
		// goes to the history page.
		if (collocation.SNT_sounds != null)
		{
			for (int i = 0; i < collocation.SNT_sounds.Count; i++)
			{
				if (i == 0) tagSoundIfNormal.addUrl(collocation.SNT_sounds[i].getUrlForService());
				else tagSoundIfNext.addUrl(collocation.SNT_sounds[i].getUrlForService());
				tagSoundIfHistory.addUrl(collocation.SNT_sounds[i].getUrlForService());
			}
		}

		if (tagPage.isNormal())
		{
			// When its sound stops, the normal page goes to the next page of the same seq, with a
			// delay of 150 times the short rate.
			tagPage.add(tagSoundIfNormal.withStopNextPage(getPageidNext(seq, lastSeq), (int)(150 * options.getShortRate())));
		}
		else if (tagPage.isNext())
		{
			// There are three cases. A single collocation moves on to the following generator. The
			// last of several offers left and right buttons to history pages (when stop is on)
			// plus a next button, all after 3000 times the short rate. Any other collocation goes
			// to the following normal page after 1200 times the short rate.
			if (lastSeq == 0)
			{
				tagSoundIfNext.withStopNextPage("$PAGEID_NEXT_SYMBOL$");
			}
			else if (seq == lastSeq)
			{
				if (!options.isWithoutStop())
				{
					// seq - 1 and seq + 1 wrap around, so on the last page the right button leads
					// to history page 0.
					tagPage.addAll(AppTagWriterConf.getLeftButton(getPageidHis(seq - 1, lastSeq), (int)(3000 * options.getShortRate())));
					tagPage.addAll(AppTagWriterConf.getRightButton(getPageidHis(seq + 1, lastSeq), (int)(3000 * options.getShortRate())));
				}
				tagPage.addAll(AppTagWriterConf.getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", (int)(3000 * options.getShortRate())));
			}
			else tagSoundIfNext.withStopNextPage(getPageid(seq + 1, lastSeq), (int)(1200 * options.getShortRate()));
			tagPage.add(tagSoundIfNext);
		}
		else if (tagPage.isHistory())
		{
			tagPage.add(tagSoundIfHistory);
			if (!options.isWithoutStop())
			{
				// With floating on, the buttons appear after 1200 times the short rate; otherwise
				// they appear at once.
				tagPage.addAll(AppTagWriterConf.getLeftButton(getPageidHis(seq - 1, lastSeq), options.IsFloating() ? (int)(1200 * options.getShortRate()) : 0));
				tagPage.addAll(AppTagWriterConf.getRightButton(getPageidHis(seq + 1, lastSeq), options.IsFloating() ? (int)(1200 * options.getShortRate()) : 0));
			}
			tagPage.addAll(AppTagWriterConf.getNextButton(this.options, "$PAGEID_NEXT_SYMBOL$", options.IsFloating() ? (int)(1200 * options.getShortRate()) : 0));
		}

		if (collocation.getImgSize() > 0)
		{
			// Only the collocation's first image is shown.
			TagImage phraseImage = new TagImage(new string[] { collocation.SNT_IMGs[0].getImgUrl_forService() }).withPosition(new Position(500, 582, 800, 800, false));
			if (options.IsFloating()) phraseImage = phraseImage.addEffect(EffectType.FLOATING);
			if (tagPage.isNormalOrHistory()) tagPage.add(phraseImage);
		}
		if (tagPage.isNextOrHistory())
		{
			TagImage textBand = new TagImage("sys_images/black_40t.png").withPosition(new Position(500, 100, 1000, 160, true));
			if (options.IsFloating()) textBand = textBand.addEffect(EffectType.FLOATING);
			tagPage.add(textBand);

			// StringCutter.cutInHalfIfLong, called with 45, splits long phrases into two lines.
			// The lines sit at y 90 minus and plus half the line height, i.e. at 50 and 130.
			List<string> cutlist = StringCutter.cutInHalfIfLong(collocation.SNT_text, 45);
			int y = 90;
			int lineheight = 80;
			if (cutlist.Count == 1)
			{
				// Timeline at rate 1: the phrase shows from 0 to 1500, the meaning from 1600 to
				// 2500 in the same spot, and the phrase again from 2600 on.
				TagText phraseText = new TagText(collocation.SNT_text).withDelay(0, (int)(1500 * options.getShortRate())).withPosition(500, y).withFont(49, "white", "#FFFF00");
				if (options.IsFloating()) phraseText = phraseText.addEffect(EffectType.FLOATING);
				tagPage.add(phraseText);

				tagPage.add(new TagText(collocation.SNT_meaning).withDelay((int)(1600 * options.getShortRate()), (int)(2500 * options.getShortRate())).withPosition(500, 90).withFont(52, "white", "#FFFF00"));
				tagPage.add(new TagText(collocation.SNT_text).withDelay((int)(2600 * options.getShortRate())).withPosition(500, y).withFont(49, "white", "#FFFF00"));
			}
			else
			{
				TagText firstLineText = new TagText(cutlist[0]).withDelay(0, (int)(1500 * options.getShortRate())).withPosition(500, y - lineheight / 2).withFont(49, "white", "#FFFF00");
				TagText secondLineText = new TagText(cutlist[1]).withDelay(0, (int)(1500 * options.getShortRate())).withPosition(500, y + lineheight / 2).withFont(49, "white", "#FFFF00");
				if (options.IsFloating())
				{
					firstLineText = firstLineText.addEffect(EffectType.FLOATING);
					secondLineText = secondLineText.addEffect(EffectType.FLOATING);
				}
				tagPage.add(firstLineText);
				tagPage.add(secondLineText);

				tagPage.add(new TagText(collocation.SNT_meaning).withDelay((int)(1600 * options.getShortRate()), (int)(2500 * options.getShortRate())).withPosition(500, 90).withFont(52, "white", "#FFFF00"));
				tagPage.add(new TagText(cutlist[0]).withDelay((int)(2600 * options.getShortRate())).withPosition(500, y - lineheight / 2).withFont(49, "white", "#FFFF00"));
				tagPage.add(new TagText(cutlist[1]).withDelay((int)(2600 * options.getShortRate())).withPosition(500, y + lineheight / 2).withFont(49, "white", "#FFFF00"));
			}
		}

		// Normal and next pages are always kept; a history page is kept only when there are at
		// least two collocations.
		return tagPage.isNormalOrNext() || (tagPage.isHistory() && lastSeq > 0);
	}
}
