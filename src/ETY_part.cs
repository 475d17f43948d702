using System.Collections.Generic;

/// <summary>
/// One morpheme of an etymology: its text and meaning, narration, Chinese-character gloss, picture
/// and similar words that share it.
/// </summary>
public class ETY_part
{
	public string ETY_part_text;
	public string ETY_part_meaning;
	public EtyInfos ety_infos = new EtyInfos();
	public EtyChineses ety_chineses;
	public EtyMulti ety_multi;
	public List<ETY_sibling> ety_siblings = new List<ETY_sibling>();

	public ETY_part(string text, string meaning)
	{
		ETY_part_text = text;
		ETY_part_meaning = meaning;
	}

	public string getEntry() { return ETY_part_text; }
}
