using System.Collections.Generic;

/// <summary>
/// A titled menu: its items and the background items of a talk set, filled by the caller.
/// </summary>
public class Menu
{
	private string title;
	private List<MenuItem> menuItems = new List<MenuItem>();
	private List<MenuItem> bgItems = new List<MenuItem>();

	public Menu(string title)
	{
		this.title = title;
	}

	public string getTitle() { return title; }

	public List<MenuItem> getMenuItems() { return menuItems; }

	/// <summary>
	/// The first one is a chapter's main background.
	/// </summary>
	public List<MenuItem> getBgItems() { return bgItems; }
}
