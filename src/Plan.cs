/// <summary>
/// A plan of a group account; "ALL" grants every plan.
/// </summary>
public class Plan
{
	private string name;

	public Plan(string name)
	{
		this.name = name;
	}

	public string getName()
	{
		return name;
	}
}
