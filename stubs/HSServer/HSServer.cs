/*
 * Stands in for the game's leaderboard server, which can't be had here. It keeps the posted
 * results in memory and answers over HTTP under its prefix (http://localhost:8080/ unless given):
 *   connect   an empty answer, which tells the game that the server is up
 *   add       a POSTed form: name, score, mode, level, time, hits, round
 *   scores    the ten best by score, as name\nscore\n for each
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class HSServer {
	public static void Main(string[] args) {
		string prefix = args.Length > 0 ? args[0] : "http://localhost:8080/";
		Start(prefix);
		Console.WriteLine("leaderboard at " + prefix);
		Thread.Sleep(Timeout.Infinite);
	}

	// Serves on a thread of its own until the listener is stopped.
	public static HttpListener Start(string prefix) {
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		List<NameValueCollection> results = new List<NameValueCollection>();
		new Thread(() => {
			while(listener.IsListening) {
				try {
					Answer(listener.GetContext(), results);
				} catch(HttpListenerException) {
				} catch(ObjectDisposedException) {
				}
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static void Answer(HttpListenerContext context, List<NameValueCollection> results) {
		string answer = string.Empty;
		int score;
		switch(context.Request.Url.Segments.Last()) {
		case "connect":
			break;
		case "add":
			NameValueCollection result = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
			if(int.TryParse(result["score"], out score)) {
				lock(results) results.Add(result);
			} else {
				context.Response.StatusCode = 400;
			}
			break;
		case "scores":
			lock(results) answer = string.Concat(results.OrderByDescending(r => int.Parse(r["score"])).Take(10).Select(r => r["name"] + "\n" + r["score"] + "\n"));
			break;
		default:
			context.Response.StatusCode = 404;
			break;
		}
		byte[] body = Encoding.UTF8.GetBytes(answer);
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}
}
