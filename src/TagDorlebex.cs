using System.Collections.Generic;

/// <summary>
/// A whole script: its pages in order, the first being the entry page.
/// </summary>
public class TagDorlebex
{
	private string name;
	private List<TagPage> pages = new List<TagPage>();

	public TagDorlebex(string name)
	{
		this.name = name;
	}

	public void add(TagPage page)
	{
		pages.Add(page);
	}

	public void addAll(IEnumerable<TagPage> pages)
	{
		foreach (TagPage page in pages) add(page);
	}

	public List<TagPage> getPages() { return pages; }

	/** The entry page, or null for an empty script. */
	public TagPage getFirstPage()
	{
		return pages.Count > 0 ? pages[0] : null;
	}

	/** The first page with that id, or null. */
	public TagPage getPage(string pageid)
	{
		foreach (TagPage page in pages)
		{
			if (page.getName() == pageid) return page;
		}
		return null;
	}
}
