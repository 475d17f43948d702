/*
 * Turns a MOVIE tag into a TagMovie whose URL is the reader's root value. The pick methods read
 * single properties with their defaults, and loadTag combines them. ID, DELAY, LAYER and
 * MEDIA_NEXT_PAGE are applied only when present, while the loop count is always set.
 */
using System.Text;

public class TagMovieReader : TagReader
{
    // url for play movie file
    protected string url;
    
    public TagMovieReader(string root)
        : base(root)
    {
    }

    // ID
    public string pickID()
    {
        return getValue("ID", 0);
    }

    // Delay
    public string pickDelay()
    {
        return getValue("DELAY");
    }

    // Layer
    public int pickLayer()
    {
        return getValueInt("LAYER", DefaultInt.FIVE);
    }

    // loop num
    public int pickLoopNum()
    {
        return getValueInt("LOOP_NUM", DefaultInt.ONE);
    }

    // next page after play
    public string pickMediaNextPage()
    {
        return getValue("MEDIA_NEXT_PAGE", 0);
    }

    // next page delay
    public int pickMediaNextPage_Delay()
    {
        // MEDIA_NEXT_PAGE carries the page at index 0 and its delay at index 1, which is zero when
        // missing.
        return getValueInt("MEDIA_NEXT_PAGE", 1, DefaultInt.ZERO);
    }

    public string pickUrl()
    {
        return root;
    }

    public override string getTagName()
    {
        return "MOVIE";
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(pickUrl()).Append(",");
        // A null delay or page appends nothing, leaving an empty slot between the separators.
        builder.Append(pickDelay()).Append(", ").Append(pickMediaNextPage());

        return builder.ToString();
    }

    public override Tag loadTag()
    {
        string id = makeFirst(getValue("ID"));
        Delay delay = makeDelay(getValue("DELAY"));
        Layer layer = makeLayer(getValue("LAYER"));
        // pickLoopNum falls back to DefaultInt.ONE, so the loop count is never left unset.
        int loopNum = pickLoopNum();
        NextPage mediaNextPage = makeNextPage(getValue("MEDIA_NEXT_PAGE"));

        TagMovie tag = new TagMovie(pickUrl());
        if (id != null) tag.setID(id);
        if (delay != null) tag.setDelay(delay);
        if (layer != null) tag.setLayer(layer);
        tag.setLoopNum(loopNum);
        if (mediaNextPage != null) tag.setMediaNextPage(mediaNextPage);

        loaded = true;

        return tag;
    }
}
