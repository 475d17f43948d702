/// <summary>
/// A recording of an example sentence or a collocation.
/// </summary>
public class SentenceSound
{
	public string url;

	public SentenceSound(string url) { this.url = url; }

	public string getUrlForService() { return url; }
}
