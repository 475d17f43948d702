using System;
using DorlebexVoca.Manager;
using UnityEngine;

/// <summary>
/// Sends packets (NewRequest) to the app's server and hands the reply header on.
/// </summary>
public static class AppComm
{
	/// <summary>
	/// True when the text is a list, i.e. holds list items ("&lt;li&gt;").
	/// </summary>
	public static bool isRcmManList(string text)
	{
		return text != null && text.IndexOf("<li>", StringComparison.OrdinalIgnoreCase) >= 0;
	}

	private const string URL_PACKET = "https://www.wordlearn.example/flashxml/appxml2/packet2_book6.jsp";

	/// <summary>
	/// The progress text is logged, there being no progress dialog. A failed request never calls back.
	/// </summary>
	public static void getResponse3(NewRequest request, Action<NewHeader> onReply, string progressText)
	{
		Debug.Log(progressText);
		HttpComm.sendPost(URL_PACKET, request.toXml(), (xml) =>
		{
			if (xml == null) {
				Debug.LogError("AppComm.getResponse3: no reply");
				return;
			}
			request.fromXml(xml);
			onReply(request.header);
		}, false);
	}
}
