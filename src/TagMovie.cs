/// <summary>
/// Movie tag as a script gives it: a url with its delay, loop count and the page after it. The
/// learning screen does not play movies, so nothing reads these back.
/// </summary>
public class TagMovie : Tag
{
	private string url;
	private Delay delay;
	private int loopNum = 1;
	private NextPage mediaNextPage;

	public TagMovie(string url)
	{
		this.url = url;
	}

	public void setDelay(Delay delay) { this.delay = delay; }

	public void setLoopNum(int loopNum) { this.loopNum = loopNum; }

	public void setMediaNextPage(NextPage mediaNextPage) { this.mediaNextPage = mediaNextPage; }

	public override bool isValid()
	{
		return url != null;
	}
}
