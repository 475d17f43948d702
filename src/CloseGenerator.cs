/// <summary>
/// Builds the closing page "close*", whose trailing star makes it a skip-to target once it is added
/// to a DataGeneratorLinker. It shows an optional title, an optional subtitle and an OK button that
/// goes back. The one-argument constructor uses the options label as the title and sets no
/// subtitle.
/// </summary>
public class CloseGenerator : DataGenerator
{
	private TagWriterOptions options = null;
	private string title = null, subtitle = null;

	public CloseGenerator(TagWriterOptions options) : this(options, options.getLabel(), null) { }
	public CloseGenerator(TagWriterOptions options, string title, string subtitle)
	{
		this.options = options;
		this.title = title;
		this.subtitle = subtitle;
	}
	public override string toGenInternal()
	{
		TagPage closePage = new TagPage("close*");
		if (title != null) closePage.add(new TagText(title).withPosition(500, 400).withFont(110, "silver"));
		if (subtitle != null) closePage.add(new TagText(subtitle).withPosition(500, 600).withFont(60, "gray"));
		closePage.add(new TagImage("sys_images/okbutton.png").withClickPage("$back").withPosition(500, 700));
		return new TagWriter(closePage).toGen();
	}
}
