using UnityEngine;

/// <summary>
/// What the slide menu's creator loads once for all slides.
/// </summary>
public class LoadData
{
	public Sprite titleBackground;
}
