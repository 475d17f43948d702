/// <summary>
/// Whether a round start is the test's first one, which clears the answer counters.
/// </summary>
public enum IsFirst
{
	YES,
	NO
}
