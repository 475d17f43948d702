using UnityEngine;

/// <summary>
/// The app's way to the device's own services (the toast).
/// </summary>
public class NativePlugin : MonoBehaviour
{
	public void Toast(string msg, bool longDuration)
	{
		DeviceToast.show(msg, longDuration);
	}
}
