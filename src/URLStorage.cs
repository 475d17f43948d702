/// <summary>
/// Process-wide static holder for one URL and one video ID; setters overwrite, and getters return
/// null until set.
/// </summary>
public class URLStorage
{
	protected static string url;

	protected static string youtubeVideoID;

	public static string getURL()
	{
		return url;
	}

	public static void setURL(string url)
	{
		URLStorage.url = url;
	}

	public static string getYoutubeVideoID()
	{
		return youtubeVideoID;
	}

	public static void setYoutubeVideoID(string youtubeVideoID)
	{
		URLStorage.youtubeVideoID = youtubeVideoID;
	}
}
