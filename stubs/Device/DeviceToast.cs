// Stand-in for the device's native toast (the Android plugin NativePlugin calls): it logs the message and keeps the
// last ones shown.
using System.Collections.Generic;
using UnityEngine;

public static class DeviceToast
{
	public static readonly List<string> Shown = new List<string>();

	public static void show(string msg, bool longDuration)
	{
		Shown.Add(msg);
		Debug.Log("toast (" + (longDuration ? "long" : "short") + "): " + msg);
	}
}
