// Stand-in for UnityEngine.Networking.UnityWebRequest: real HTTP through the BCL's HttpClient. SendWebRequest gives an
// AsyncOperation that a coroutine yields on; it is done when the reply (or the failure) has arrived.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class UploadHandler { internal byte[] data; }

	public class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { this.data = data; }
	}

	public class DownloadHandler
	{
		internal byte[] bytes;
		public string text { get { return bytes == null ? null : Encoding.UTF8.GetString(bytes); } }
	}

	public class DownloadHandlerBuffer : DownloadHandler { }

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal Task task;
		public override bool isDone { get { return task.IsCompleted; } }
	}

	public class UnityWebRequest : IDisposable
	{
		public enum Result { InProgress, Success, ConnectionError, ProtocolError }

		/// <summary>
		/// A request that runs past 30 seconds ends as a ConnectionError here, while
		/// UnityWebRequest by default has no timeout.
		/// </summary>
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		private readonly HttpRequestMessage message;
		public UploadHandler uploadHandler;
		public DownloadHandler downloadHandler;
		public Result result { get; private set; } = Result.InProgress;
		public string error { get; private set; }

		public UnityWebRequest(string url, string method)
		{
			message = new HttpRequestMessage(new HttpMethod(method), url);
		}

		public void SetRequestHeader(string name, string value)
		{
			if (!message.Headers.TryAddWithoutValidation(name, value)) contentHeaders.Add((name, value));
		}

		private readonly System.Collections.Generic.List<(string, string)> contentHeaders = new System.Collections.Generic.List<(string, string)>();

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (uploadHandler != null)
			{
				message.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
				foreach ((string name, string value) in contentHeaders) message.Content.Headers.Remove(name);
				foreach ((string name, string value) in contentHeaders) message.Content.Headers.TryAddWithoutValidation(name, value);
			}
			return new UnityWebRequestAsyncOperation { task = send() };
		}

		private async Task send()
		{
			try
			{
				HttpResponseMessage reply = await client.SendAsync(message);
				byte[] body = await reply.Content.ReadAsByteArrayAsync();
				if (downloadHandler != null) downloadHandler.bytes = body;
				if (reply.IsSuccessStatusCode) result = Result.Success;
				else { error = "HTTP/1.1 " + (int)reply.StatusCode + " " + reply.ReasonPhrase; result = Result.ProtocolError; }
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
				result = Result.ConnectionError;
			}
		}

		public void Dispose() { message.Dispose(); }
	}
}
