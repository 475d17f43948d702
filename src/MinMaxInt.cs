/// <summary>
/// Size limits in tag units; either may be null.
/// </summary>
public class MinMaxInt
{
	private int? min;
	private int? max;

	public MinMaxInt(int? min, int? max)
	{
		this.min = min;
		this.max = max;
	}

	public int? getMin() { return min; }

	public int? getMax() { return max; }
}
