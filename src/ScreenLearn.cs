using UnityEngine;

/// <summary>
/// The learning screen. PreLoad: build every tag while a script is read, rather than when its
/// page is shown.
/// </summary>
public class ScreenLearn : MonoBehaviour
{
	public bool PreLoad;
}
