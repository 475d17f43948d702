/// <summary>
/// Builds the retry page. When incorrect_cnt is 0, it passes straight to the next page. Otherwise
/// it resets correct_cnt and incorrect_cnt and moves automatically to restryPage, or to the next
/// page when restryPage is null.
/// </summary>
public class BasicTestRetryGenerator : DataGenerator
{
	private string restryPage = null;

	public BasicTestRetryGenerator(string restryPage)
	{
		this.restryPage = restryPage;
	}
	public override string toGenInternal()
	{
		TagPage basicTestRetryPage = new TagPage("basictest.retry");
		basicTestRetryPage.setAutoPassPage("$PAGEID_NEXT_SYMBOL$", new Condition("incorrect_cnt", ConditionSign.EQUALS, "0"));
		basicTestRetryPage.add(new TagSetVar("correct_cnt", "0"));
		basicTestRetryPage.add(new TagSetVar("incorrect_cnt", "0"));
		basicTestRetryPage.add(new TagAutoNextPage(restryPage != null ? restryPage : "$PAGEID_NEXT_SYMBOL$"));
		return new TagWriter(basicTestRetryPage).toGen();
	}
}
