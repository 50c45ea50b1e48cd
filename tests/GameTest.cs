/*
 * Base class for every test. The constructor resets the engine, nulls public static fields typed
 * as their own class, and sets the game's other statics to fixed starting values. Dispose stops
 * any server and fails the test if the engine recorded an exception. ServerUp and ServerDown
 * choose between a live GameServer and an unreachable base URL. Player stores a player on that
 * server.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world: engine, PlayerPrefs, the game's statics and the stand-in services reset.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest ()
	{
		Engine.dataPath = Path.Combine (Path.GetTempPath (), "candyfarm-tests");
		Engine.Reset ();
		foreach (Type t in typeof(PlayerManager).Assembly.GetTypes ()) {
			foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public)) {
				// Only mutable static fields whose type is their declaring type are cleared, which
				// covers fields such as LevelProfile.main. Readonly and const fields are skipped,
				// since SetValue cannot write them.
				if (f.FieldType == t && !f.IsInitOnly && !f.IsLiteral) {
					f.SetValue (null, null);
				}
			}
		}
		StaticHolder.kindOfReward = null;
		StaticHolder.isGuest = false;
		StaticHolder.firstWinner = StaticHolder.secoundWinner = string.Empty;
		StaticHolder.thirdWinner = "None";
		ScrollerController.isSidePanel = false;
		SubPagesManager.pagesCount = 0;
		PlayerManager.competitorsList.Clear ();
		DataHelper.winnerAnounce = "false";
		IntroducerInGame.isMatched = false;
		MoreGameAction.ismoreGameShowing = false;
		LevelProfile.main = new LevelProfile ();
		Parse.ParseUser.ResetAll ();
		AdColony.Configure (null, null, new string[0]);
		Engine.log.Clear ();
	}

	protected GameServer server;

	public virtual void Dispose ()
	{
		if (server != null) {
			server.Dispose ();
		}
		WWW.baseUrl = null;
		// Runs after the server is disposed, so a failing assertion here still leaves no server
		// running.
		Assert.Empty (Engine.exceptions);
	}

	protected void ServerUp ()
	{
		server = GameServer.Start ();
	}

	protected static void ServerDown ()
	{
		// ServerDown leaves server null, so Dispose only resets the URL.
		WWW.baseUrl = "http://127.0.0.1:9/";
	}

	protected static void FirstLaunch ()
	{
		new GameObject ("PrefSetUpManager").AddComponent<PrefSetUpManager> ();
	}

	/// <summary>A player kept on the server, with these stars for levels 1, 2, ... and the rest locked.</summary>
	protected GameServer.Player Player (string name, string nike, int score, int diamonds, int gifts, params int[] stars)
	{
		// Builds 229 entries of the form l<i>:<stars>|;, with -1 for every level past the given
		// stars. With stars {3, 1} the string starts l1:3|;l2:1|;l3:-1|;.
		string levels = string.Concat (Enumerable.Range (1, 229).Select (i => "l" + i + ":" + (i <= stars.Length ? stars[i - 1] : -1) + "|;"));
		GameServer.Player p = new GameServer.Player { name = name, email = name + "@mail.example", location = "Null", score = score + "", levels = levels, diamonds = diamonds + "", giftcards = gifts + "", avatarurl = "", nike = nike, subscribe = "Yes" };
		server.players.Add (p);
		return p;
	}

}
