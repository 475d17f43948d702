using UnityEngine;

/// <summary>
/// Profile dialog: keeps the icon the user picked, sent with a login.
/// </summary>
public class ProfileDialog : MonoBehaviour
{
	public string MyIcon;
}
