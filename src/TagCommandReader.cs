/// <summary>
/// Turns a COMMAND line into a TagCommand holding the first root value, then marks itself loaded.
/// pickLayer is a fixed 10.
/// </summary>
public class TagCommandReader : TagReader
{

    public TagCommandReader(string comm)
        : base(comm)
    {
    }

    public override string getTagName()
    {
        return "COMMAND";
    }

    public int pickLayer()
    {
        return 10;
    }
    
    public override Tag loadTag()
    {
        string command = getRoot(0);

        loaded = true;

        return new TagCommand(command);
    }
}
