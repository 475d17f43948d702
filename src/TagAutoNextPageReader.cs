/// <summary>
/// Builds an AUTO_NEXT_PAGE tag from the root value: sub-value 0 is the target and sub-value 1 the
/// delay, which defaults to zero. DorlebexReader builds it immediately, even without PreLoad.
/// </summary>
public class TagAutoNextPageReader : TagReader
{

    public TagAutoNextPageReader(string root)
        : base(root)
    {
    }

    public override string getTagName()
    {
        return "AUTO_NEXT_PAGE";
    }
    
    public override Tag loadTag()
    {
        string[] subValues = toSubValues(getRoot());

        string target = getSubValue(subValues, 0);
        int delay = getSubValueInt(subValues, 1, DefaultInt.ZERO);

        TagAutoNextPage tag = new TagAutoNextPage(target, delay);


        loaded = true;

        return tag;
    }
}
