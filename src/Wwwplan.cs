/// <summary>
/// Plans known to the app, with their labels.
/// </summary>
public class Wwwplan
{
	private static readonly Wwwplan[] values = { new Wwwplan("ALL", "All courses") };

	private string name;
	private string label;

	private Wwwplan(string name, string label)
	{
		this.name = name;
		this.label = label;
	}

	/// <summary>Null for a name the app does not know.</summary>
	public static Wwwplan get(string name)
	{
		foreach (Wwwplan plan in values) {
			if (plan.name == name) return plan;
		}
		return null;
	}

	public string getLabel()
	{
		return label;
	}
}
