// `lesson [outfile]`: builds a two-word lesson, a basic test for both words and a close page as the
// app's caller would, links them into one script and prints it, or writes it to outfile.
using System;
using System.Collections.Generic;
using System.IO;

public static class LessonDemo
{
	/// <summary>
	/// Adds generators to the linker in sequence: each word's lesson pages, a first and a second
	/// basic-test round joined by a connect generator, a retry generator and a close generator. The
	/// linker's toGen output is the whole script.
	/// </summary>
	public static void Run(string[] args)
	{
		TagWriterOptions options = new TagWriterOptions { label = "Lesson 1" };
		BasicWord[] words = { apple(), inspect() };
		DataGeneratorLinker linker = new DataGeneratorLinker("lesson");
		foreach (BasicWord word in words) addWord(linker, options, word);
		// Round 1 is flagged IsFirst.YES and round 2 IsFirst.NO. Each round adds one quiz
		// generator per word, passing the round number.
		linker.add(new BasicTestSubbeginGenerator(options, "Basic Test 1st Round", 1, IsFirst.YES));
		foreach (BasicWord word in words) linker.add(new BasicTestQuizGenerator(options, word, 1));
		linker.add(new BasicTestSubConnectGenerator(options));
		linker.add(new BasicTestSubbeginGenerator(options, "Basic Test 2nd Round", 2, IsFirst.NO));
		foreach (BasicWord word in words) linker.add(new BasicTestQuizGenerator(options, word, 2));
		linker.add(new BasicTestRetryGenerator("basic_round_2"));
		linker.add(new CloseGenerator(options));
		string script = linker.toGen();
		// args[1] is the outfile. LearnDemo uses this path to write the sample lesson into a temp
		// file when no script is given.
		if (args.Length > 1) File.WriteAllText(args[1], script);
		else Console.Write(script);
	}

	// A word's lesson: its entry page, then the etymology, collocation and eng2eng pages it has.
	static void addWord(DataGeneratorLinker linker, TagWriterOptions options, BasicWord word)
	{
		linker.add(new EntryFirstGenerator(options, word));
		// apple has no etymology and skips this block. Both words still get the collocation and
		// eng2eng generators, even where their lists are empty, as they are for apple.
		if (word.etymology != null)
		{
			List<string> parts = EtymologyPartGenerator.getMorParts(word);
			linker.add(new EtymologyFirstGenerator(options, word, parts));
			// mor takes 0 and 1, one pass for each of inspect's two parts. Each pass adds one
			// generator per type from GEN_MEANING through GEN_SIMILAR.
			for (int mor = 0; mor < 2; mor++)
			{
				for (int type = EtymologyPartGenerator.GEN_MEANING; type <= EtymologyPartGenerator.GEN_SIMILAR; type++) linker.add(new EtymologyPartGenerator(options, word, type, parts, mor));
			}
			linker.add(new EtymologyLastGenerator(options, word, parts));
		}
		linker.add(new CollocationsContentsGenerator(options, word));
		linker.add(new Eng2engContentsGenerator(options, word));
	}

	/// <summary>
	/// apple is the only word marked basicSituation. Like inspect, it carries three wrongMeanings
	/// and one pronunciation.
	/// </summary>
	static BasicWord apple()
	{
		BasicWord w = new BasicWord { entry = "apple", entryidx = 1, meaning = "사과", shortmeaning = "사과", basicSituation = true };
		w.wrongMeanings.AddRange(new[] { "배", "포도", "딸기" });
		w.pronunciations.Add(new Pronunciation("audios/apple.mp3"));
		return w;
	}

	static BasicWord inspect()
	{
		BasicWord w = new BasicWord { entry = "inspect", entryidx = 1, meaning = "검사하다", shortmeaning = "검사하다" };
		w.wrongMeanings.AddRange(new[] { "존경하다", "기대하다", "수입하다" });
		w.pronunciations.Add(new Pronunciation("audios/inspect.mp3"));
		// Each part carries its own extras: in- has a Chinese character and a narration audio, and
		// -spect has an image and two siblings, one of them with a null audio.
		ETY_part into = new ETY_part("in-", "안으로") { ety_chineses = new EtyChineses(new EtyChinese("入", "들 입")) };
		into.ety_infos.narrationUrl = "audios/ety_in.mp3";
		ETY_part look = new ETY_part("-spect", "보다") { ety_multi = new EtyMulti("img", "images/look.png") };
		look.ety_siblings.Add(new ETY_sibling("respect", "존경하다", "audios/respect.mp3"));
		look.ety_siblings.Add(new ETY_sibling("spectator", "관중", null));
		w.etymology = new Etymology { ety_summary = new EtySummary("안을 들여다보다") };
		w.etymology.ety_parts.AddRange(new[] { into, look });
		w.collocations.Add(collocation("^inspect^ the car", "차를 점검하다", "car"));
		w.collocations.Add(collocation("^inspect^ every room of the old house before the guests arrive", "손님이 오기 전에 옛집의 방을 모두 살피다", "house"));
		w.eng2eng = new Eng2eng { image = new WordImage("images/inspect.png"), definition = "to look at something ^carefully^ to check that it is right", synonyms = "examine" };
		w.eng2eng.sounds.Add("audios/inspect_def.mp3");
		w.eng2eng.sentence.SNT_text = "The officer will ^inspect^ your bag.";
		w.eng2eng.sentence.SNT_meaning = "직원이 가방을 검사할 것이다.";
		w.eng2eng.sentence.SNT_sounds.Add(new SentenceSound("audios/inspect_snt.mp3"));
		return w;
	}

	/// <summary>
	/// Builds a collocation from a base name. For example, "car" gives images/car.png and the
	/// sounds audios/car_1.mp3 and audios/car_2.mp3.
	/// </summary>
	static Collocation collocation(string text, string meaning, string name)
	{
		Collocation c = new Collocation { SNT_text = text, SNT_meaning = meaning };
		c.SNT_IMGs.Add(new WordImage("images/" + name + ".png"));
		c.SNT_sounds.Add(new SentenceSound("audios/" + name + "_1.mp3"));
		c.SNT_sounds.Add(new SentenceSound("audios/" + name + "_2.mp3"));
		return c;
	}
}
