/// <summary>
/// A picture of a word, a sentence or a morpheme.
/// </summary>
public class WordImage
{
	public string url;

	public WordImage(string url) { this.url = url; }

	public string getImgUrl_forService() { return url; }
}
