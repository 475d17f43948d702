public class TagSoundReader : TagReader
{

	public TagSoundReader(string root)
		: base(root)
	{
	}

	public override string getTagName()
	{
		return "SOUND";
	}

	/// <summary>
	/// The root lists the urls (one is picked at random when played); the loop count is 1 when
	/// LOOP_NUM is missing.
	/// </summary>
	public override Tag loadTag()
	{
		string[] urls = makeList(getRoot());
		TagSound tag = new TagSound(urls ?? new string[0]);
		string id = getValue("ID");
		string bindID = getValue("BIND_ID");
		Delay delay = makeDelay(getValue("DELAY"));
		Layer layer = makeLayer(getValue("LAYER"));
		NextPage stopNextPage = makeNextPage(getValue("STOP_NEXT_PAGE"));

		if (id != null) tag.setID(id);
		if (bindID != null) tag.setBindID(bindID);
		if (delay != null) tag.setDelay(delay);
		if (layer != null) tag.setLayer(layer);
		tag.setLoopNum(getValueInt("LOOP_NUM", DefaultInt.ONE));
		if (stopNextPage != null) tag.setStopNextPage(stopNextPage);

		loaded = true;

		return tag;
	}
}
