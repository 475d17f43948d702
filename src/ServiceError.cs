namespace DorlebexVoca.Manager
{
	/// <summary>
	/// Result code and message of a server reply ("100" is success).
	/// </summary>
	public class ServiceError
	{
		public string code;
		public string message;

		public ServiceError(string code, string message)
		{
			this.code = code;
			this.message = message;
		}
	}
}
