/// <summary>
/// Builds a connecting page whose id ends in "*", which makes it a skip-to target for earlier
/// generators. With incorrect_cnt at 0 it passes to the skip-to page; otherwise it moves to the
/// next page after a delay of 10.
/// </summary>
public class BasicTestSubConnectGenerator : DataGenerator
{
	private TagWriterOptions options = null;

	public BasicTestSubConnectGenerator(TagWriterOptions options)
	{
		this.options = options;
	}
	public override string toGenInternal()
	{
		TagPage basicTest2ndConnectPage = new TagPage("basictest_2nd_connect*");
		basicTest2ndConnectPage.setAutoPassPage("$PAGEID_SKIPTO_SYMBOL$", new Condition("incorrect_cnt", ConditionSign.EQUALS, "0"));
		basicTest2ndConnectPage.addAutoNextPage("$PAGEID_NEXT_SYMBOL$", 10);
		return new TagWriter(basicTest2ndConnectPage).toGen();
	}
}
