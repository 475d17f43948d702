using System.Text.RegularExpressions;

/// <summary>
/// CMS helpers.
/// </summary>
public static class FnCmsCommon
{
	private static readonly Regex YOUTUBE_URL = new Regex(@"(?:youtu\.be/|youtube\.com/(?:watch\?(?:.*&)?v=|embed/|shorts/|v/))([\w-]+)");

	/// <summary>The video id of a YouTube address; any other key is taken as the id itself.</summary>
	public static string parseYoutubeID(string key)
	{
		if (key == null) return null;
		Match m = YOUTUBE_URL.Match(key);
		return m.Success ? m.Groups[1].Value : key.Trim();
	}
}
