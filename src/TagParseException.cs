using System;

/// <summary>
/// A tag TagUtils.getInside looked for is missing.
/// </summary>
public class TagParseException : Exception
{
	public TagParseException(string message) : base(message)
	{
	}
}
