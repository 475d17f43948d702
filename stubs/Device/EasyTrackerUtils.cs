// Stand-in for the analytics service (Google Analytics' EasyTracker) that the app reports events to: it logs each event
// it is given and sends nothing.
using UnityEngine;

public static class EasyTrackerUtils
{
	public static void send(string category, string label)
	{
		Debug.Log("analytics event: category=" + category + ", label=" + label);
	}
}
