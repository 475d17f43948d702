/*
 * Collects lines under one part name; both add overloads append in order, and the list overload
 * uses AddRange.
 */
using System.Collections.Generic;

public class SlidePart
{
	private string partName;

	private List<string> lines = new List<string>();

	public SlidePart(string partName)
	{
		this.partName = partName;
	}

	public void add(string line)
	{
		lines.Add(line);
	}

	public void add(List<string> line)
	{
		lines.AddRange(line);
	}
}
