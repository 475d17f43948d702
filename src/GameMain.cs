/// <summary>
/// Holds the login of the running app, set by the login screen.
/// </summary>
public class GameMain
{
	public static ResultSaveLogin resultSaveLogin;
}
