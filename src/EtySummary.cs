/// <summary>
/// What the morphemes of an etymology mean together.
/// </summary>
public class EtySummary
{
	public string ETY_summary_meaning;

	public EtySummary(string meaning) { ETY_summary_meaning = meaning; }
}
