using UnityEngine;

/// <summary>
/// The screen object of type T in the scene, or null when there is none.
/// </summary>
public static class Screenton<T> where T : MonoBehaviour
{
	public static T Instance
	{
		get { return Object.FindObjectOfType<T>(); }
	}
}
