/// <summary>
/// Index rules of the CMS.
/// </summary>
public static class CmsCommonConf
{
	/// <summary>Word-part index of a part in a word group: group 100, part 1 gives 10001.</summary>
	public static int getWordpartidx(int wordgroupidx, int part)
	{
		return wordgroupidx * 100 + part;
	}
}
