/// <summary>
/// The design size of the screen, 1280x720, that layout coordinates refer to.
/// </summary>
public class JContext
{
	public float width() { return 1280f; }

	public float height() { return 720f; }
}
