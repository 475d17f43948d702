/// <summary>
/// When an item shows (start) and hides (end), in ms from the page start; end 0 means never hidden.
/// </summary>
public class Delay
{
	private int start;
	private int end;

	public Delay(int start) : this(start, 0)
	{
	}

	public Delay(int start, int end)
	{
		this.start = start;
		this.end = end;
	}

	public int getStart() { return start; }

	public int getEnd() { return end; }

	public Delay clone()
	{
		return new Delay(start, end);
	}
}
