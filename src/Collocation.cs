/// <summary>
/// A phrase the word is used in, with the same parts as an example sentence.
/// </summary>
public class Collocation : Sentence
{
	public int getImgSize() { return SNT_IMGs == null ? 0 : SNT_IMGs.Count; }
}
