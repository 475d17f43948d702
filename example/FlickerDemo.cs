/*
 * Adds a Flicker component to a parent object that has an Image and a Text child. It then steps
 * the engine host in quarter-second frames and logs each child's canvas alpha. Finally it
 * deactivates the parent and compares the icon's alpha before and after two more seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Puts Flicker on an object with two child graphics and prints their alpha as frames run.
public static class FlickerDemo
{
	public static void Run(string[] args)
	{
		GameObject root = new GameObject("Badge");
		Image icon = new GameObject("Icon").AddComponent<Image>();
		icon.transform.SetParent(root.transform);
		Text label = new GameObject("Label").AddComponent<Text>();
		label.transform.SetParent(root.transform);
		root.AddComponent<Flicker>();
		// Steps 0 through 18 give 19 readings, printed at Time.time 0, 0.25, up to 4.5 s.
		for (int step = 0; step <= 18; step++)
		{
			Console.WriteLine("t={0:F2}s icon alpha={1:F2} label alpha={2:F2}", Time.time, icon.canvasRenderer.GetAlpha(), label.canvasRenderer.GetAlpha());
			EngineHost.Run(0.25f);
		}
		root.SetActive(false);
		float stopped = icon.canvasRenderer.GetAlpha();
		EngineHost.Run(2f);
		Console.WriteLine("disabled: alpha stays {0:F2} (now {1:F2})", stopped, icon.canvasRenderer.GetAlpha());
	}
}
