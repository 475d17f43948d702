/// <summary>
/// How a condition compares a script variable with its value.
/// </summary>
public enum ConditionSign
{
	EQUALS
}
