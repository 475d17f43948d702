using System.Text;

/// <summary>
/// Joins the parts appended to it with a separator.
/// </summary>
public class AddedString
{
	private string separator;
	private StringBuilder buf = new StringBuilder();

	public AddedString(string separator)
	{
		this.separator = separator;
	}

	public AddedString append(string part)
	{
		if (buf.Length > 0) buf.Append(separator);
		buf.Append(part);
		return this;
	}

	public string toString()
	{
		return buf.ToString();
	}
}
