// Stand-in for Unity's WWW and WWWForm: real HTTP requests, all sent to one base URL on this machine
// (setting WWW_BASE_URL, or WWW.baseUrl), keeping the path and query, so the hosts the scripts name are never called.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();

		public void AddField (string fieldName, string value)
		{
			fields.Add (new KeyValuePair<string, string> (fieldName, value ?? string.Empty));
		}

		public void AddField (string fieldName, int i)
		{
			AddField (fieldName, i.ToString ());
		}
	}

	public class WWW
	{
		public static string baseUrl = Environment.GetEnvironmentVariable ("WWW_BASE_URL");
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		static readonly List<WWW> pending = new List<WWW> ();
		readonly Task task;
		byte[] body;
		string failure;
		public readonly string url;

		public WWW (string url) : this (url, null)
		{
		}

		public WWW (string url, WWWForm form)
		{
			this.url = url;
			lock (pending) {
				pending.Add (this);
			}
			task = Task.Run (() => Fetch (url, form));
		}

		async Task Fetch (string address, WWWForm form)
		{
			try {
				if (string.IsNullOrEmpty (baseUrl)) {
					throw new InvalidOperationException ("Cannot resolve destination host (WWW_BASE_URL is not set)");
				}
				Uri original = new Uri (address);
				string target = baseUrl.TrimEnd ('/') + original.PathAndQuery;
				HttpResponseMessage response = form == null ? await client.GetAsync (target) : await client.PostAsync (target, new FormUrlEncodedContent (form.fields));
				body = await response.Content.ReadAsByteArrayAsync ();
				if (!response.IsSuccessStatusCode) {
					failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				failure = e.Message;
				body = new byte[0];
			}
		}

		/// <summary>The frame loop lets each request finish before coroutines resume: a request takes one frame.</summary>
		internal static void WaitForRequests ()
		{
			WWW[] now;
			lock (pending) {
				now = pending.ToArray ();
				pending.Clear ();
			}
			Task.WaitAll (now.Select (w => w.task).ToArray (), TimeSpan.FromSeconds (15));
		}

		public bool isDone { get { return task.IsCompleted; } }

		public string error { get { return isDone ? failure : null; } }

		public byte[] bytes { get { return isDone ? body : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString (bytes); } }

		public string data { get { return text; } }

		public Texture2D texture { get { return Texture2D.FromPng (bytes); } }
	}
}
