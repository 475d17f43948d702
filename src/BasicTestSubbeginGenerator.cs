/*
 * Builds a round's opening page, basic_round_N, which shows the title over the background. A voice
 * clip plays: one for round 1, another for any other round, or a short tick in short mode. When
 * that sound stops, the page moves to the next page. The page is passed over entirely when
 * incorrect_cnt is 0. Round 1 resets the point variable to 0, and IsFirst.YES resets both answer
 * counters.
 */
using UnityEngine;

public class BasicTestSubbeginGenerator : DataGenerator
{
	private TagWriterOptions options = null;
	private string title = null;
	private int roundnum;
	private IsFirst first;
	private string audioname;
	public BasicTestSubbeginGenerator(TagWriterOptions options, string title, int roundnum, IsFirst isFirst)
	{
		this.options = options;
		this.title = title;
		this.roundnum = roundnum;
		this.first = isFirst;
		if (this.roundnum == 1) this.audioname = "sys_audios/voice_first_round.mp3";
		else this.audioname = "sys_audios/voice_second_round.mp3";
	}
	public override string toGenInternal()
	{
		TagPage basicTestPage = new TagPage("basic_round_" + roundnum);
		basicTestPage.setAutoPassPage("$PAGEID_NEXT_SYMBOL$", new Condition("incorrect_cnt", ConditionSign.EQUALS, "0"));

		basicTestPage.add(new TagSound(options.isShort() ? "sys_audios/effect_tick2.mp3" : this.audioname).withStopNextPage("$PAGEID_NEXT_SYMBOL$"));
		basicTestPage.add(new TagImage(new string[] { "images/learning_bg.png" }));
		basicTestPage.add(new TagText(title).withPosition(500, 400).withFont(80, "white"));
		if (roundnum == 1) basicTestPage.add(new TagSetVar(AppTagWriterConf.getLPointVar(), "0"));
		
		if(this.first == IsFirst.YES){
			basicTestPage.add(new TagSetVar("correct_cnt", "0"));
			basicTestPage.add(new TagSetVar("incorrect_cnt", "0"));
		}
		return new TagWriter(basicTestPage).toGen();
	}
}
