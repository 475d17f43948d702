/// <summary>
/// A point with the index of the page it belongs to.
/// </summary>
public class JPointEx
{
	public float x;

	public float y;

	public int pageIdx;

	public JPointEx(float x, float y, int pageIdx)
	{
		this.x = x;
		this.y = y;
		this.pageIdx = pageIdx;
	}
}
