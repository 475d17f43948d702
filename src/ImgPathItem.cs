/// <summary>
/// Image path of a course's menu item.
/// </summary>
public class ImgPathItem
{
	private int courseidx;
	private string path;

	public ImgPathItem(int courseidx, string path)
	{
		this.courseidx = courseidx;
		this.path = path;
	}

	public int getCourseidx()
	{
		return courseidx;
	}

	public string getPath()
	{
		return path;
	}
}
