/// <summary>
/// Drawing order: a higher number is drawn in front.
/// </summary>
public class Layer
{
	private int? num;

	public Layer(int num)
	{
		this.num = num;
	}

	public int? getLayerNum() { return num; }

	public Layer clone()
	{
		return new Layer(num.Value);
	}
}
