// Stand-in for Unity's WWW and WWWForm: a real HTTP POST of the form, run in the background.
// The setting SCORE_SERVER (a base address such as http://127.0.0.1:5000) points the requests at that server in place of
// the host in the URL; unset, nothing is sent and the request fails as it would offline.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<string> fields = new List<string> ();

		/// <summary>
		/// A space becomes %20 here, where Unity's WWWForm encodes it as +.
		/// </summary>
		public void AddField (string fieldName, string value) { fields.Add (Uri.EscapeDataString (fieldName) + "=" + Uri.EscapeDataString (value)); }
		public byte[] data { get { return Encoding.UTF8.GetBytes (string.Join ("&", fields)); } }
	}

	public class WWW
	{
		volatile bool done;
		public bool isDone { get { return done; } }
		public string error { get; private set; }
		public string text { get; private set; }

		public WWW (string url, byte[] postData) { Task.Run (() => Post (url, postData)); }

		async Task Post (string url, byte[] postData)
		{
			try {
				string server = Environment.GetEnvironmentVariable ("SCORE_SERVER");
				if (string.IsNullOrEmpty (server))
					throw new Exception ("Could not resolve host: " + new Uri (url).Host);
				using (HttpClient client = new HttpClient ()) {
					ByteArrayContent content = new ByteArrayContent (postData);
					content.Headers.ContentType = new MediaTypeHeaderValue ("application/x-www-form-urlencoded");
					HttpResponseMessage response = await client.PostAsync (server.TrimEnd ('/') + new Uri (url).PathAndQuery, content);
					text = await response.Content.ReadAsStringAsync ();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			}
			done = true;
		}
	}
}
