/// <summary>
/// A page to go to, after a delay in ms, optionally only for the media of a target group.
/// </summary>
public class NextPage
{
	private string pageid;
	private int delay;
	private string targetGroup;

	public NextPage(string pageid) : this(pageid, 0, null)
	{
	}

	public NextPage(string pageid, int delay) : this(pageid, delay, null)
	{
	}

	public NextPage(string pageid, int delay, string targetGroup)
	{
		this.pageid = pageid;
		this.delay = delay;
		this.targetGroup = targetGroup;
	}

	public string getPageid() { return pageid; }

	public int getDelay() { return delay; }

	public string getTargetGroup() { return targetGroup; }

	public NextPage clone()
	{
		return new NextPage(pageid, delay, targetGroup);
	}
}
