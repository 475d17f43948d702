/// <summary>
/// The kind of a menu item in a talk set: a title bar starts a chapter, a speaking item draws its
/// bubble after an effect sound. Other items have no subtype.
/// </summary>
public class SubType
{
	public static readonly SubType TITLEBAR = new SubType("TITLEBAR");
	public static readonly SubType SPEAKING = new SubType("SPEAKING");

	private readonly string name;

	private SubType(string name)
	{
		this.name = name;
	}

	public bool equals(object other)
	{
		return other is SubType && ((SubType)other).name == name;
	}
}
