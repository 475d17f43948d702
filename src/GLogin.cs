/// <summary>
/// Google (or device) sign-in state of this app run.
/// </summary>
public static class GLogin
{
	public static string googleEmail;
	public static string googleName;
	public static string googleNameFirst;
	public static string icon;
	public static bool deviceLogin;

	/// <summary>The name to show: the first name set, else the Google name, else the email.</summary>
	public static string getName()
	{
		if (!string.IsNullOrEmpty(googleNameFirst)) return googleNameFirst;
		if (!string.IsNullOrEmpty(googleName)) return googleName;
		return googleEmail;
	}
}
