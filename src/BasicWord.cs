using System.Collections.Generic;

/// <summary>
/// A word of a lesson as its caller fills it: the entry with its homograph index, meanings, the
/// distractors of the basic test (Korean meanings and English entries), media and the optional
/// etymology, collocations and eng2eng parts.
/// </summary>
public class BasicWord
{
	public string entry;
	public int? entryidx;
	public string meaning;
	public string shortmeaning;
	public List<string> wrongMeanings = new List<string>();
	public List<string> wrongEntries = new List<string>();
	/// <summary>
	/// Quizzed by its image rather than by its sound.
	/// </summary>
	public bool basicImage;
	/// <summary>
	/// Outside guess&amp;check: its entry page moves on fast.
	/// </summary>
	public bool basicSituation;
	public List<Pronunciation> pronunciations = new List<Pronunciation>();
	public List<WordImage> images = new List<WordImage>();
	public List<Collocation> collocations = new List<Collocation>();
	public Etymology etymology;
	public Eng2eng eng2eng;

	public string getEntry() { return entry; }

	public int? getEntryidx() { return entryidx; }

	public string getMeaning() { return meaning; }

	public string getShortmeaning() { return shortmeaning; }

	/// <summary>
	/// Korean quizzes choose among meanings, the others among English entries.
	/// </summary>
	public int getWrongCnt(bool isKorean) { return (isKorean ? wrongMeanings : wrongEntries).Count; }

	public string getWrong(int idx, bool isKorean) { return (isKorean ? wrongMeanings : wrongEntries)[idx]; }

	public bool isBasicImage() { return basicImage; }

	public bool isBasicSituation() { return basicSituation; }

	public int getImageSize() { return images.Count; }

	public int getPronunciationSize() { return pronunciations.Count; }

	public int getCollocationSize() { return collocations.Count; }

	/// <summary>
	/// The meaning of morpheme morIdx of the etymology, or null when there is none.
	/// </summary>
	public string getEtyMorMeaning(int morIdx)
	{
		if (etymology == null || etymology.ety_parts == null || morIdx < 0 || morIdx >= etymology.ety_parts.Count) return null;
		ETY_part part = etymology.ety_parts[morIdx];
		return part == null ? null : part.ETY_part_meaning;
	}
}
