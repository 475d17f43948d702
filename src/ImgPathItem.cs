/// <summary>
/// Image path of a course's or a word group's menu item.
/// </summary>
public class ImgPathItem
{
	private int courseidx;
	private int wordgroupidx;
	private string path;

	public ImgPathItem(int courseidx, int wordgroupidx, string path)
	{
		this.courseidx = courseidx;
		this.wordgroupidx = wordgroupidx;
		this.path = path;
	}

	public int getCourseidx()
	{
		return courseidx;
	}

	public int getWordgroupidx()
	{
		return wordgroupidx;
	}

	public string getPath()
	{
		return path;
	}
}
