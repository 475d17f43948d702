/// <summary>
/// Result code and message of a server reply. Success is what MenuParser.isSucc accepts.
/// </summary>
public class ResultHeader
{
	private string code;
	private string message;

	public ResultHeader(string code, string message)
	{
		this.code = code;
		this.message = message;
	}

	public bool isSucc()
	{
		return MenuParser.isSucc(code);
	}

	public string getCode()
	{
		return code;
	}

	public string getMessage()
	{
		return message;
	}

	public string toString()
	{
		return "code=" + code + ", message=" + message;
	}
}
