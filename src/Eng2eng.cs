using System.Collections.Generic;

/// <summary>
/// The English-English part of a word: picture, definition, synonyms, the definition's recordings
/// and an example sentence.
/// </summary>
public class Eng2eng
{
	public WordImage image;
	public string definition;
	public string synonyms;
	public List<string> sounds = new List<string>();
	public Sentence sentence = new Sentence();

	public bool hasSounds() { return sounds != null && sounds.Count > 0; }

	public string getSound_forService(int i) { return sounds[i]; }
}
