/// <summary>
/// The media of a morpheme; type "img" is a picture.
/// </summary>
public class EtyMulti : WordImage
{
	public string type;

	public EtyMulti(string type, string url) : base(url) { this.type = type; }
}
