/// <summary>
/// Text drawn on an image, at x, y relative to the image.
/// </summary>
public class Label
{
	private string text;
	private int x;
	private int y;

	public Label(string text, int x, int y)
	{
		this.text = text;
		this.x = x;
		this.y = y;
	}

	public string getText() { return text; }

	public int getX() { return x; }

	public int getY() { return y; }
}
