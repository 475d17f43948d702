/// <summary>
/// On entering the page, go on to pageid when the condition holds (always when it is null).
/// </summary>
public class AutoPassPage
{
	private string pageid;
	private Condition condition;

	public AutoPassPage(string pageid, Condition condition)
	{
		this.pageid = pageid;
		this.condition = condition;
	}

	public string getPageid() { return pageid; }

	public Condition getCondition() { return condition; }
}
