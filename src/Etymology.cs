using System.Collections.Generic;

/// <summary>
/// A word's etymology: its two morphemes and the summary of what they mean together.
/// </summary>
public class Etymology
{
	public List<ETY_part> ety_parts = new List<ETY_part>();
	public EtySummary ety_summary;
}
