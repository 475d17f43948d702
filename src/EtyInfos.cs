/// <summary>
/// The narration that explains a morpheme.
/// </summary>
public class EtyInfos
{
	public string narrationUrl;

	public bool hasNarrationUrl() { return !string.IsNullOrEmpty(narrationUrl); }

	public string getNarrationUrl_forService() { return narrationUrl; }
}
