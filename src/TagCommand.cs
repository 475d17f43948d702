/// <summary>
/// A one-letter command for the screen, written as a COMMAND tag.
/// </summary>
public class TagCommand : Tag
{
	private string command;

	public TagCommand(string command)
	{
		this.command = command;
	}

	public string getCommand() { return command; }

	public override bool isValid()
	{
		return command != null;
	}
}
