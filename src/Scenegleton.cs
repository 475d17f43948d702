using UnityEngine;

/// <summary>
/// The scene's one object of type T, created on its own object when the scene has none.
/// </summary>
public static class Scenegleton<T> where T : MonoBehaviour, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null) {
				instance = Object.FindObjectOfType<T>();
			}
			if (instance == null) {
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
