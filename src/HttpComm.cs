using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Posts XML from a coroutine on its own host object and hands on the reply text, or null on
/// failure. The setting VOCA_SERVER_URL (e.g. http://127.0.0.1:8765), when set, replaces the
/// scheme and host of every address, so that a server on this machine answers. There is no
/// progress dialog, so showProgress is not used.
/// </summary>
public class HttpComm : MonoBehaviour
{
	private static HttpComm host;

	public static void sendPost(string url, string body, Action<string> onReply, bool showProgress)
	{
		if (host == null) {
			host = new GameObject("HttpComm").AddComponent<HttpComm>();
		}
		host.StartCoroutine(post(toServer(url), body, onReply));
	}

	private static string toServer(string url)
	{
		string server = Environment.GetEnvironmentVariable("VOCA_SERVER_URL");
		if (string.IsNullOrEmpty(server)) return url;
		return server.TrimEnd('/') + new Uri(url).PathAndQuery;
	}

	private static IEnumerator post(string url, string body, Action<string> onReply)
	{
		using (UnityWebRequest request = new UnityWebRequest(url, "POST")) {
			request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(body));
			request.downloadHandler = new DownloadHandlerBuffer();
			request.SetRequestHeader("Content-Type", "text/xml; charset=utf-8");
			yield return request.SendWebRequest();
			if (request.result != UnityWebRequest.Result.Success) {
				Debug.LogError("HttpComm " + url + ": " + request.error);
				onReply(null);
			} else {
				onReply(request.downloadHandler.text);
			}
		}
	}
}
