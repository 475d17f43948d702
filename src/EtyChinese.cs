/// <summary>
/// A Chinese character and its meaning.
/// </summary>
public class EtyChinese
{
	public string ety_chinese_text;
	public string ety_chinese_meaning;

	public EtyChinese(string text, string meaning)
	{
		ety_chinese_text = text;
		ety_chinese_meaning = meaning;
	}
}
