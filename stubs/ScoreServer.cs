// Stand-in for the studio's score server: on 127.0.0.1 only, it takes the result screen's form POST at
// /unity/games/savescore.aspx, keeps each entry and prints it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

public class ScoreServer : IDisposable
{
	readonly HttpListener listener = new HttpListener ();
	public readonly List<Dictionary<string, string>> entries = new List<Dictionary<string, string>> ();
	public readonly string url;

	public ScoreServer ()
	{
		TcpListener free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop ();
		listener.Prefixes.Add (url);
		listener.Start ();
		Task.Run (Serve);
	}

	async Task Serve ()
	{
		while (listener.IsListening) {
			HttpListenerContext context;
			try {
				context = await listener.GetContextAsync ();
			} catch (Exception) {
				return;
			}
			HttpListenerRequest request = context.Request;
			if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/unity/games/savescore.aspx") {
				string form = new StreamReader (request.InputStream).ReadToEnd ();
				Dictionary<string, string> entry = form.Split ('&').Select (f => f.Split ('='))
					.ToDictionary (f => Uri.UnescapeDataString (f [0]), f => Uri.UnescapeDataString (f [1].Replace ('+', ' ')));
				lock (entries)
					entries.Add (entry);
				Console.WriteLine ("score server received: " + string.Join (", ", entry.Select (f => f.Key + "=" + f.Value)));
				using (StreamWriter answer = new StreamWriter (context.Response.OutputStream))
					answer.Write ("saved");
			} else
				context.Response.StatusCode = 404;
			context.Response.Close ();
		}
	}

	public void Dispose () { listener.Close (); }
}
