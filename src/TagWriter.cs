/*
 * Serialises pages back to the script format. toGen walks the pages in order, and writeTag picks a
 * writer by the tag's runtime type; a tag of a type not listed writes nothing. The writers append
 * through line and property to the shared builder, which exists only during toGen. Optional values
 * are written only when they differ from what the readers assume when missing.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Writes pages as script text: each page as a "[id]" line, the first page first, then its tag
/// lines "NAME root" with indented "NAME value" property lines, in the form the readers read back.
/// Ids, page ids and texts are written as given. Invalid tags (e.g. a sound with no url) are not
/// written. The header is the linker's.
/// </summary>
public class TagWriter
{
	private List<TagPage> pages = new List<TagPage>();
	/// <summary>
	/// Shared by line and property; null until toGen runs.
	/// </summary>
	private StringBuilder sb;

	public TagWriter(TagPage page)
	{
		pages.Add(page);
	}

	public TagWriter(TagDorlebex doc)
	{
		pages.AddRange(doc.getPages());
	}

	public string toGen()
	{
		// A new builder on each call keeps repeated toGen calls from piling up output.
		sb = new StringBuilder();
		foreach (TagPage page in pages)
		{
			sb.Append("[").Append(page.getName()).Append("]").Append(DataGenerator.lineSeparator);
			foreach (Tag tag in page.getTags())
			{
				if (tag.isValid()) writeTag(tag);
			}
			// A blank line ends each page.
			sb.Append(DataGenerator.lineSeparator);
		}
		return sb.ToString();
	}

	private void writeTag(Tag tag)
	{
		if (tag is TagImage) writeImage((TagImage)tag);
		else if (tag is TagText) writeText((TagText)tag);
		else if (tag is TagSound) writeSound((TagSound)tag);
		else if (tag is TagSetVar) line("SETVAR", join(((TagSetVar)tag).getVar(), ((TagSetVar)tag).getValue()));
		else if (tag is TagCommand) line("COMMAND", ((TagCommand)tag).getCommand());
		else if (tag is TagAutoNextPage) line("AUTO_NEXT_PAGE", join(((TagAutoNextPage)tag).getPageid(), ((TagAutoNextPage)tag).getDelay()));
		else if (tag is TagConfig) writeConfig((TagConfig)tag);
	}

	private void writeImage(TagImage tag)
	{
		List<string> paths = new List<string>();
		foreach (ImagePath path in tag.getImagePaths()) paths.Add(path.getPath());
		line("IMAGE", join(paths.ToArray()));
		writeIds(tag);
		if (tag.getPosition() != null) property("POSITION", position(tag.getPosition()));
		// Written as the horizontal and vertical names, such as "LEFT,TOP".
		if (tag.getAlign() != null) property("ALIGN", join(tag.getAlign().getHalign().getName(), tag.getAlign().getValign().getName()));
		// A zero border is left out.
		if (tag.getBorder() != 0) property("BORDER", tag.getBorder());
		if (tag.getClickPage() != null) property("CLICK_PAGE", nextPage(tag.getClickPage()));
		if (tag.getClickMedias() != null) property("CLICK_MEDIAS", join(tag.getClickMedias().ToArray()));
		Condition c = tag.getClickable();
		// Trailing nulls are dropped, so a condition with no error message is written as var, sign
		// and value only.
		if (c != null) property("CLICKABLE", join(c.getVar(), c.getSign(), c.getValue(), c.getError()));
		if (tag.getClickSetVars() != null)
		{
			// One CLICK_SETVAR line per entry, in list order.
			foreach (SetVar v in tag.getClickSetVars()) property("CLICK_SETVAR", join(v.getVar(), v.getValue(), v.getValue2()));
		}
		writeDelay(tag.getDelay());
		Extension e = tag.getExtension();
		if (e != null) property("EXTENSION", join(e.getType().getName(), e.getFilename(), e.getFilenameAll()));
		writeEffects(tag.getEffectList());
		writeFont(tag.getFont());
		if (tag.getLabel() != null) property("LABEL", join(tag.getLabel().getX(), tag.getLabel().getY(), tag.getLabel().getText()));
		writeLayer(tag);
	}

	private void writeText(TagText tag)
	{
		line("TEXT", tag.getText());
		writeIds(tag);
		if (tag.getPosition() != null) property("POSITION", position(tag.getPosition()));
		// CENTER is left out since the reader's missing alignment comes back as CENTER.
		if (tag.getAlign() != Libs.Halign.CENTER) property("ALIGN", tag.getAlign().getName());
		writeFont(tag.getFont());
		writeEffects(tag.getEffectList());
		writeDelay(tag.getDelay());
		writeLayer(tag);
	}

	private void writeSound(TagSound tag)
	{
		line("SOUND", join(tag.getUrls().ToArray()));
		writeIds(tag);
		writeDelay(tag.getDelay());
		// A loop count of 1 is omitted because the sound reader uses 1 when LOOP_NUM is missing.
		if (tag.getLoopNum() != 1) property("LOOP_NUM", tag.getLoopNum());
		if (tag.getStopNextPage() != null) property("STOP_NEXT_PAGE", nextPage(tag.getStopNextPage()));
		writeLayer(tag);
	}

	private void writeConfig(TagConfig tag)
	{
		// A null root writes the bare name with no trailing space.
		line("CONFIG", null);
		if (tag.getAlert() != null) property("ALERT", join(tag.getAlert().getText(), tag.getAlert().getTitle()));
		AutoPassPage a = tag.getAutoPassPage();
		if (a != null)
		{
			Condition c = a.getCondition();
			// Without a condition only the page id is written.
			property("AUTO_PASS_PAGE", c == null ? a.getPageid() : join(a.getPageid(), c.getVar(), c.getSign(), c.getValue()));
		}
		if (tag.isAutoPile()) property("AUTO_PILE", "true");
		foreach (string id in tag.getDeleteList()) property("DELETE", id);
	}

	private void writeIds(Tag tag)
	{
		if (tag.getID() != null) property("ID", tag.getID());
		if (tag.getBindID() != null) property("BIND_ID", tag.getBindID());
	}

	private void writeDelay(Delay delay)
	{
		// Start 500 with end 0 is written "500"; start 500 with end 2000 is written "500,2000".
		if (delay != null) property("DELAY", delay.getEnd() == 0 ? "" + delay.getStart() : join(delay.getStart(), delay.getEnd()));
	}

	private void writeEffects(List<Effect> effects)
	{
		if (effects == null) return;
		foreach (Effect e in effects) property("EFFECT", e.getValue());
	}

	private void writeFont(TagReader.Font font)
	{
		if (font != null) property("FONT", join(font.getSize(), font.getColor(), font.getStrongColor()));
	}

	private void writeLayer(Tag tag)
	{
		if (tag.getLayer() != null) property("LAYER", tag.getLayer().getLayerNum());
	}

	private static string position(Position p)
	{
		// With no width only "x,y" is written; otherwise the maximum width and height follow, plus
		// "true" when full, which join drops when not full.
		if (p.getWidth() == null) return join(p.getX(), p.getY());
		return join(p.getX(), p.getY(), p.getWidth().getMax(), p.getHeight().getMax(), p.IsFull() ? "true" : null);
	}

	private static string nextPage(NextPage np)
	{
		return join(np.getPageid(), np.getDelay(), np.getTargetGroup());
	}

	// Comma-joins the parts, dropping trailing nulls.
	private static string join(params object[] parts)
	{
		// For ("a", null, "b", null) n becomes 3, and the inner null appends nothing, giving "a",
		// an empty part and "b" between separators.
		int n = parts.Length;
		while (n > 0 && parts[n - 1] == null) n--;
		StringBuilder b = new StringBuilder();
		for (int i = 0; i < n; i++)
		{
			if (i > 0) b.Append(TagReader.SEPARATOR);
			b.Append(parts[i]);
		}
		return b.ToString();
	}

	private void line(string name, string root)
	{
		sb.Append(name);
		if (root != null) sb.Append(" ").Append(root);
		sb.Append(DataGenerator.lineSeparator);
	}

	private void property(string name, object value)
	{
		// Property lines are tab-indented under their tag line; the value is written through its
		// ToString, so numbers come out in decimal.
		sb.Append("\t").Append(name).Append(" ").Append(value).Append(DataGenerator.lineSeparator);
	}
}
