// Stand-in for the Unity engine's WWW and WWWForm: real HTTP through HttpClient.
// The environment variable GAME_SERVER (e.g. http://127.0.0.1:5080) replaces the scheme and host of
// every request URL, so requests reach the local stand-in server; unset, the URL is used as written.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

		public string url { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		public WWW(string url) : this(url, null) { }

		/// <summary>Sends the request (a POST of the form when one is given, else a GET) and waits for the answer.</summary>
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			text = "";
			try
			{
				HttpResponseMessage response = form == null
					? client.GetAsync(Target(url)).Result
					: client.PostAsync(Target(url), new FormUrlEncodedContent(form.fields)).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) error = ((int)response.StatusCode) + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
			isDone = true;
		}

		static string Target(string url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server)) return url;
			Uri u = new Uri(url);
			return server.TrimEnd('/') + u.PathAndQuery;
		}

	}
}
