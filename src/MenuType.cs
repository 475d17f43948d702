/// <summary>
/// Kind of a menu item (Java-style enum). A YOUTUBE item's key is a YouTube video.
/// </summary>
public class MenuType
{
	public static readonly MenuType COURSE = new MenuType("COURSE", false);
	public static readonly MenuType PARTLIST = new MenuType("PARTLIST", false);
	public static readonly MenuType ACTUALTEST = new MenuType("ACTUALTEST", false);
	public static readonly MenuType URL = new MenuType("URL", false);
	public static readonly MenuType WEBAPP = new MenuType("WEBAPP", false);
	public static readonly MenuType YOUTUBE = new MenuType("YOUTUBE", true);

	private string name;
	private bool youtube;

	private MenuType(string name, bool youtube)
	{
		this.name = name;
		this.youtube = youtube;
	}

	public bool haveYoutube()
	{
		return youtube;
	}

	public override string ToString()
	{
		return name;
	}
}
