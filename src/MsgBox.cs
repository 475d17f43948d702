/// <summary>
/// The message box an image shows when tapped: a TextTitle (text and title).
/// </summary>
public class MsgBox : TextTitle
{
	public MsgBox(string text, string title) : base(text, title)
	{
	}
}
