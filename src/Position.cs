/// <summary>
/// Centre point in the 0..1000 tag space, with an optional box (w, h) the image is fitted to.
/// Full stretches to the box; otherwise the image keeps its aspect ratio.
/// </summary>
public class Position
{
	private int x;
	private int y;
	private MinMaxInt width;
	private MinMaxInt height;
	private bool full;

	public Position(int x, int y)
	{
		this.x = x;
		this.y = y;
	}

	public Position(int x, int y, int w, int h) : this(x, y, w, h, false)
	{
	}

	public Position(int x, int y, int w, int h, bool full) : this(x, y)
	{
		this.width = new MinMaxInt(w, w);
		this.height = new MinMaxInt(h, h);
		this.full = full;
	}

	public int getX() { return x; }

	public int getY() { return y; }

	public MinMaxInt getWidth() { return width; }

	public MinMaxInt getHeight() { return height; }

	public bool IsFull() { return full; }
}
