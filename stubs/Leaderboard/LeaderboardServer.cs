// Stand-in for the public leaderboard web service that Highscores talks to: a small server on a
// loopback port (the first argument, 8710 by default) that keeps each name's best score in memory.
//   GET /lb/<code>/add/<name>/<score>  stores the score under the name, keeping the name's best
//   GET /lb/<code>/pipe/               every entry, best first, one "name|score" line each
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class LeaderboardServer
{
	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8710;
		Start(port);
		Console.WriteLine("Leaderboard server on http://127.0.0.1:" + port + "/lb/");
		Thread.Sleep(Timeout.Infinite);
	}

	public static HttpListener Start(int port)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		var best = new Dictionary<string, int>();
		new Thread(() =>
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				var part = context.Request.RawUrl.Split('/');
				string answer = null;
				if (part.Length == 6 && part[1] == "lb" && part[3] == "add" && int.TryParse(part[5], out int score))
				{
					string name = WebUtility.UrlDecode(part[4]);
					best[name] = best.TryGetValue(name, out int kept) ? Math.Max(kept, score) : score;
					answer = "OK";
				}
				else if (part.Length == 5 && part[1] == "lb" && part[3] == "pipe" && part[4] == "")
				{
					answer = string.Concat(best.OrderByDescending(entry => entry.Value).Select(entry => entry.Key + "|" + entry.Value + "\n"));
				}
				context.Response.StatusCode = answer == null ? 404 : 200;
				var body = Encoding.UTF8.GetBytes(answer ?? "Not found");
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return listener;
	}
}
