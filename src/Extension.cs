/// <summary>
/// A recorder feature on a button: its role, the file the recording is saved under and the
/// combined ("ALL-") file.
/// </summary>
public class Extension
{
	private ExtensionType type;
	private string filename;
	private string filenameAll;

	public Extension(ExtensionType type) : this(type, null, null)
	{
	}

	public Extension(ExtensionType type, string filename) : this(type, filename, null)
	{
	}

	public Extension(ExtensionType type, string filename, string filenameAll)
	{
		this.type = type;
		this.filename = filename;
		this.filenameAll = filenameAll;
	}

	public bool equals(ExtensionType type)
	{
		return this.type == type;
	}

	public ExtensionType getType() { return type; }

	public string getFilename() { return filename; }

	public string getFilenameAll() { return filenameAll; }
}
