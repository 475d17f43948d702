/// <summary>
/// The Chinese-character gloss of a morpheme, when it has one.
/// </summary>
public class EtyChineses
{
	public EtyChinese ety_chinese;

	public EtyChineses(EtyChinese ety_chinese) { this.ety_chinese = ety_chinese; }
}
