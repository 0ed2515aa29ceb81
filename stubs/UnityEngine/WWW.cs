// Stand-in for the Unity engine: WWW fetches its URL for real (http through the framework's client, file:// from disk).
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		Task<string> fetch;
		public WWW(string url)
		{
			fetch = url.StartsWith("file://") ? Task.Run(() => File.ReadAllText(new Uri(url).LocalPath)) : new HttpClient { Timeout = TimeSpan.FromSeconds(10) }.GetStringAsync(url);
		}
		public bool isDone { get { return fetch.IsCompleted; } }
		public string error { get { return fetch.IsFaulted ? fetch.Exception.InnerException.Message : fetch.IsCompleted ? null : ""; } }
		public string text { get { return fetch.IsCompletedSuccessfully ? fetch.Result : ""; } }
	}
}
namespace UnityEngine.Audio { internal sealed class Placeholder { } }
