// Stand-in for the game's server (its PHP pages under /mobilegames/candyfarmphp/, the remote config, the ad pictures
// and Facebook's picture server): a small HTTP server on 127.0.0.1 with its players in memory, answering from what
// the game sent it, in the formats PlayerManager parses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using UnityEngine;

public class GameServer : IDisposable
{
	public class Player
	{
		public string name, email, location, score, levels, diamonds, giftcards, avatarurl, nike, subscribe, fbid = string.Empty;

		public string Record ()
		{
			return "Name:" + name + "|Email:" + email + "|location:" + location + "|score:" + score + "|diamonds:" + diamonds + "|giftcards:" + giftcards + "|avatarurl:" + avatarurl + "|Nike:" + nike + "|subscribe:" + subscribe + "|;";
		}

		public int Number (string value)
		{
			int n;
			return int.TryParse (value, out n) ? n : 0;
		}

		public int LevelsOpen ()
		{
			return (levels ?? string.Empty).Split (';').Count (l => l.Contains (":") && !l.Contains (":-1"));
		}
	}

	readonly HttpListener listener = new HttpListener ();
	public readonly string url;
	public readonly List<Player> players = new List<Player> ();
	public readonly Dictionary<string, string> winners = new Dictionary<string, string> ();
	public readonly List<Dictionary<string, string>> forms = new List<Dictionary<string, string>> ();
	/// <summary>The remote config file it serves (data/candyfarm.xml beside the program).</summary>
	public string configPath = Path.Combine (AppContext.BaseDirectory, "data", "candyfarm.xml");

	/// <summary>Starts it at a free port; WWW.baseUrl is pointed at it.</summary>
	public static GameServer Start ()
	{
		TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		GameServer server = new GameServer ("http://127.0.0.1:" + port + "/");
		WWW.baseUrl = server.url;
		return server;
	}

	GameServer (string url)
	{
		this.url = url;
		listener.Prefixes.Add (url);
		listener.Start ();
		listener.BeginGetContext (Serve, null);
	}

	public void Dispose ()
	{
		listener.Close ();
	}

	void Serve (IAsyncResult result)
	{
		HttpListenerContext context;
		try {
			context = listener.EndGetContext (result);
			listener.BeginGetContext (Serve, null);
		} catch (Exception) {
			return;
		}
		string path = context.Request.Url.AbsolutePath;
		Dictionary<string, string> form = new Dictionary<string, string> ();
		if (context.Request.HasEntityBody) {
			System.Collections.Specialized.NameValueCollection values = HttpUtility.ParseQueryString (new StreamReader (context.Request.InputStream).ReadToEnd ());
			foreach (string key in values.AllKeys) {
				form[key] = values[key];
			}
		}
		byte[] body = null;
		lock (players) {
			if (path.StartsWith ("/mobilegames/candyfarmphp/")) {
				string answer = Page (Path.GetFileName (path), form);
				body = answer == null ? null : Encoding.UTF8.GetBytes (answer);
			} else if (path == "/mobilegames/datagames/candyfarm.xml" && File.Exists (configPath)) {
				body = File.ReadAllBytes (configPath);
			} else if (path.EndsWith (".jpg") || path.EndsWith ("/picture")) {
				body = new Texture2D (50, 50).EncodeToPNG ();
			}
		}
		context.Response.StatusCode = body == null ? 404 : 200;
		body = body ?? Encoding.UTF8.GetBytes ("Not Found");
		context.Response.OutputStream.Write (body, 0, body.Length);
		context.Response.Close ();
	}

	Player Find (string nameOrNike)
	{
		return players.FirstOrDefault (p => p.name == nameOrNike) ?? players.FirstOrDefault (p => p.nike == nameOrNike);
	}

	string Page (string page, Dictionary<string, string> f)
	{
		string user = f.ContainsKey ("currentuserPost") ? f["currentuserPost"] : null;
		Player player = user == null ? null : Find (user);
		switch (page) {
		case "insertuser.php":
			players.RemoveAll (p => p.name == f["usernamePost"]);
			players.Add (new Player { name = f["usernamePost"], email = f["emailPost"], location = f["locationPost"], score = f["scorePost"], levels = f["levelstardetailPost"], diamonds = f["diamondsPost"], giftcards = f["giftcardsPost"], avatarurl = f["avatarurlPost"], nike = f["nikenamePost"], subscribe = f["subscribePost"] });
			return "succ";
		case "loaduser.php":
			player = players.FirstOrDefault (p => p.name == user);
			return player == null ? "0 results" : player.Record ();
		case "checknikeuser.php":
			player = players.FirstOrDefault (p => p.nike == f["currentnikePost"]);
			return player == null ? "0 results" : player.Record ();
		case "loadplayerlevel.php":
			player = players.FirstOrDefault (p => p.name == user);
			return player == null ? "0 results" : player.levels;
		case "loaduserplayerlevel.php":
			return player == null ? "0 results" : player.levels;
		case "updateldg.php":
			if (player == null) {
				return "0 results";
			}
			player.levels = f["levelstardetailPost"];
			player.diamonds = f["diamondsPost"];
			player.giftcards = f["giftcardsPost"];
			player.score = f["scorePost"];
			return "succ";
		case "loadrank.php":
			return player == null ? "0" : (1 + players.Count (p => p.Number (p.score) > player.Number (player.score))) + "";
		case "curntcompetor.php":
			return string.Concat (players.OrderByDescending (p => p.Number (p.giftcards)).Take (2).Select (p => "Name:" + p.nike + "|;"));
		case "top10user.php":
			return string.Concat (players.OrderByDescending (p => p.Number (p.score)).Take (10).Select (p => "Name:" + p.nike + "|Level:" + p.LevelsOpen () + "|FbId:" + p.fbid + "|;"));
		case "loadfbid.php":
			return player == null ? string.Empty : player.fbid;
		case "updatefbid.php":
			if (player == null) {
				return "0 results";
			}
			player.fbid = f["fbidPost"];
			return "succ";
		case "loadwinner.php":
			string winner;
			return winners.TryGetValue (f["winnernamePost"], out winner) ? winner : "0 results";
		case "insertwinner.php":
			winners[f["winnernamePost"]] = "Name:" + f["winnernamePost"] + "|Email:" + f["emailPost"] + "|date:" + f["datePost"] + "|giftcards:" + f["giftscardsPost"] + "|;";
			return "succ";
		case "maildetail.php":
			forms.Add (f);
			return "succ";
		}
		return null;
	}
}
