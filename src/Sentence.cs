using System.Collections.Generic;

/// <summary>
/// An example sentence: its text (^…^ marks the word), its translation, pictures and recordings.
/// </summary>
public class Sentence
{
	public string SNT_text;
	public string SNT_meaning;
	public List<WordImage> SNT_IMGs = new List<WordImage>();
	public List<SentenceSound> SNT_sounds = new List<SentenceSound>();

	public bool hasImage() { return SNT_IMGs != null && SNT_IMGs.Count > 0; }

	public string getFirstImageUrl_forService() { return hasImage() ? SNT_IMGs[0].getImgUrl_forService() : null; }

	public int getSoundSize() { return SNT_sounds == null ? 0 : SNT_sounds.Count; }
}
