using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An image shown from a path or an address, e.g. "menu_images/bg1.png"; the sprite is loaded by that path without its
/// extension, as Resources.Load takes it.
/// </summary>
public class RawebImage : Image
{
	public void SetSprite(string path)
	{
		int num = path.LastIndexOf('.');
		sprite = Resources.Load<Sprite>((num > path.LastIndexOf('/')) ? path.Substring(0, num) : path);
	}
}
