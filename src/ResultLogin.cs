/// <summary>
/// A login result: a Google identity (ResultSaveLogin) or a group account (ResultLoginDorlebex).
/// </summary>
public interface ResultLogin
{
	bool isSucc();
}
