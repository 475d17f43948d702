// Stand-in for the device's native toast (the Android plugin NativePlugin calls): it logs the message.
using UnityEngine;

public static class DeviceToast
{
	public static void show(string msg, bool longDuration)
	{
		Debug.Log("toast (" + (longDuration ? "long" : "short") + "): " + msg);
	}
}
