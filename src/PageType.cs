/// <summary>
/// Role of a page: a normal page, a stacked next page, or a page for browsing back.
/// </summary>
public enum PageType
{
	NORMAL, NEXT, HISTORY
}
