/// <summary>
/// An image path of an image tag, e.g. "sys_images/ety_box.png", or a sprite-sheet frame
/// "tongtrans/recording4.spr,0" (frame 0) or "file.spr,M,F" (motion M, frame F).
/// </summary>
public class ImagePath
{
	private string path;

	public ImagePath(string path)
	{
		this.path = path;
	}

	public string getPath() { return path; }

	/** The sheet's path without ".spr,..." when this is a sprite-sheet frame, else null. */
	public string getSheet()
	{
		int i = path == null ? -1 : path.IndexOf(".spr,");
		return i < 0 ? null : path.Substring(0, i);
	}

	private int number(int fromEnd)
	{
		if (getSheet() == null) return 0;
		string[] parts = path.Substring(getSheet().Length + 5).Split(',');
		int n;
		return fromEnd < parts.Length && int.TryParse(parts[parts.Length - 1 - fromEnd], out n) ? n : 0;
	}

	public int getMotion() { return number(1); }

	public int getFrame() { return number(0); }
}
