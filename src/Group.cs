/// <summary>
/// A media group the item belongs to.
/// </summary>
public class Group
{
	private string name;

	public Group(string name)
	{
		this.name = name;
	}

	public string getName() { return name; }
}
