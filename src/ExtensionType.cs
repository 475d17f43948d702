/// <summary>
/// Roles of the recorder buttons.
/// </summary>
public class ExtensionType
{
	/// <summary>
	/// The private constructor makes these six fields the only instances, so Extension.equals can
	/// compare types with == by reference.
	/// </summary>
	public static readonly ExtensionType RECORD_LISTEN = new ExtensionType("RECORD_LISTEN");
	public static readonly ExtensionType RECORD_SHADOWING = new ExtensionType("RECORD_SHADOWING");
	public static readonly ExtensionType RECORD_START = new ExtensionType("RECORD_START");
	public static readonly ExtensionType RECORD_PLAY = new ExtensionType("RECORD_PLAY");
	public static readonly ExtensionType RECORD_SAVE = new ExtensionType("RECORD_SAVE");
	public static readonly ExtensionType RECORD_FINAL = new ExtensionType("RECORD_FINAL");

	private readonly string name;

	private ExtensionType(string name)
	{
		this.name = name;
	}

	public string getName() { return name; }

	/** The type with that name, or null. */
	public static ExtensionType valueOf(string name)
	{
		// Searches the six types in declaration order with case-sensitive ==, so null, an unknown
		// name or another case such as "record_play" gives null, unlike Halign.valueOf, which
		// ignores case.
		foreach (ExtensionType t in new ExtensionType[] { RECORD_LISTEN, RECORD_SHADOWING, RECORD_START, RECORD_PLAY, RECORD_SAVE, RECORD_FINAL })
		{
			if (t.name == name) return t;
		}
		return null;
	}
}
