namespace Google
{
	/// <summary>
	/// Header of a purchase record reply; the same as the app's ResultHeader.
	/// </summary>
	public class ResultHeader : global::ResultHeader
	{
		public ResultHeader(string code, string message) : base(code, message)
		{
		}
	}
}
