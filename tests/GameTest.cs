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
	}

	public virtual void Dispose ()
	{
		Assert.Empty (Engine.exceptions);
	}

	/// <summary>A scene object whose script's fields are set before its Awake, as a scene's are.</summary>
	protected static T Make<T> (string name, Action<T> setup = null, GameObject parent = null) where T : Component
	{
		GameObject go = new GameObject (name);
		go.SetActive (false);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		T c = go.AddComponent<T> ();
		if (setup != null) {
			setup (c);
		}
		go.SetActive (true);
		return c;
	}
}
