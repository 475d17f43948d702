/// <summary>
/// Movie tag: a url played after a delay, looped, then going on to a page.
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

	public string getUrl() { return url; }

	public void setDelay(Delay delay) { this.delay = delay; }

	public Delay getDelay() { return delay; }

	public void setLoopNum(int loopNum) { this.loopNum = loopNum; }

	public int getLoopNum() { return loopNum; }

	public void setMediaNextPage(NextPage mediaNextPage) { this.mediaNextPage = mediaNextPage; }

	public NextPage getMediaNextPage() { return mediaNextPage; }

	public override object clone()
	{
		return MemberwiseClone();
	}

	public override bool isValid()
	{
		return url != null;
	}
}
