using UnityEngine;

/// <summary>
/// Tagged debug and error log lines.
/// </summary>
public static class Log
{
	public static void d(string tag, string msg) { Debug.Log(tag + ": " + msg); }

	public static void e(string tag, string msg) { Debug.LogError(tag + ": " + msg); }
}
