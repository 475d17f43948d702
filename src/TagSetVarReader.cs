public class TagSetVarReader : TagReader
{

	public TagSetVarReader(string root)
		: base(root)
	{
	}

	public override string getTagName()
	{
		return "SETVAR";
	}

	/// <summary>
	/// The root is "var,value"; the value is kept as text ("+n" adds when played).
	/// </summary>
	public override Tag loadTag()
	{
		loaded = true;

		return new TagSetVar(getRoot(0), getRoot(1));
	}
}
