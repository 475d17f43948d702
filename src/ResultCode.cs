/// <summary>
/// Outcome of ImageComposeUtils.compose.
/// </summary>
public enum ResultCode
{
	COMPOSED,
	ERROR
}
