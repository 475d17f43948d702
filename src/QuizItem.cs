/// <summary>
/// A choice cell of the basic test: its centre and label.
/// </summary>
public class QuizItem
{
	private int x;
	private int y;
	private string label;

	public QuizItem(int x, int y, string label)
	{
		this.x = x;
		this.y = y;
		this.label = label;
	}

	public int getX() { return x; }

	public int getY() { return y; }

	public string getLabel() { return label; }
}
