using System.Collections.Generic;

/// <summary>
/// A page of a script: its id and its tags in order. A tag may be kept as its reader and is then
/// built the first time the page's tags are asked for.
/// </summary>
public class TagPage
{
	private string name;
	private PageType type;
	// Tags and kept TagReaders, in script order.
	private List<object> items = new List<object>();
	private TagConfig config;

	public TagPage(string name) : this(name, PageType.NORMAL)
	{
	}

	public TagPage(string name, PageType type)
	{
		this.name = name;
		this.type = type;
	}

	public string getName() { return name; }

	public bool isNormal() { return type == PageType.NORMAL; }

	public bool isNext() { return type == PageType.NEXT; }

	public bool isHistory() { return type == PageType.HISTORY; }

	public bool isNormalOrHistory() { return isNormal() || isHistory(); }

	public bool isNextOrHistory() { return isNext() || isHistory(); }

	public bool isNormalOrNext() { return isNormal() || isNext(); }

	public void add(Tag tag)
	{
		items.Add(tag);
	}

	public void addAll(IEnumerable<Tag> tags)
	{
		foreach (Tag tag in tags) add(tag);
	}

	public void addTag(Tag tag)
	{
		add(tag);
	}

	/** Keeps the reader; its tag is built when the page's tags are first asked for. */
	public void addReader(TagReader reader)
	{
		items.Add(reader);
	}

	/** The page's tags in order, building the kept readers. */
	public List<Tag> getTags()
	{
		List<Tag> tags = new List<Tag>();
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i] is TagReader) items[i] = ((TagReader)items[i]).loadTag();
			tags.Add((Tag)items[i]);
		}
		return tags;
	}

	/** The page's first CONFIG tag, or null. */
	public TagConfig getConfig()
	{
		foreach (Tag tag in getTags())
		{
			if (tag is TagConfig) return (TagConfig)tag;
		}
		return null;
	}

	// The page's settings go into one CONFIG tag, made on first use and kept first on the page.
	private TagConfig makeConfig()
	{
		if (config == null)
		{
			config = new TagConfig();
			items.Insert(0, config);
		}
		return config;
	}

	/** On entering the page, go on to pageid when cond holds. */
	public void setAutoPassPage(string pageid, Condition cond)
	{
		makeConfig().setAutoPassPage(new AutoPassPage(pageid, cond));
	}

	/** Draw over the previous page instead of clearing it. */
	public void setAutoPile(bool pile)
	{
		makeConfig().setAutoPile(pile);
	}

	/** Remove the piled items having that id. */
	public void addDelete(string id)
	{
		makeConfig().addDelete(id);
	}

	/** Go to pageid after delay ms. */
	public void addAutoNextPage(string pageid, int delay)
	{
		add(new TagAutoNextPage(pageid, delay));
	}

	/** Set a variable when the page opens ("+n" adds). */
	public void addSetvar(string var, string value)
	{
		add(new TagSetVar(var, value));
	}
}
