/// <summary>
/// Default number a reader uses when a value is missing or not a number.
/// </summary>
public enum DefaultInt
{
	ZERO = 0, ONE = 1, FIVE = 5
}
