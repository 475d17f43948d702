/// <summary>
/// A similar word that shares the morpheme, with its meaning and recording.
/// </summary>
public class ETY_sibling
{
	public string ETY_sibling_text;
	public string ETY_sibling_meaning;
	public string soundUrl;

	public ETY_sibling(string text, string meaning, string soundUrl)
	{
		ETY_sibling_text = text;
		ETY_sibling_meaning = meaning;
		this.soundUrl = soundUrl;
	}

	public bool hasSoundUrl() { return !string.IsNullOrEmpty(soundUrl); }

	public string getSoundUrl_forService() { return soundUrl; }
}
