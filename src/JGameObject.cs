/// <summary>
/// Scroll cover object of the slide menu; the menu declares the field and uses nothing of it.
/// </summary>
public class JGameObject
{
}
