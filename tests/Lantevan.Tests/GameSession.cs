using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as player runs it, against the game-server stand-in on loopback: Boot() runs the
/// real boot into the garage; Dispose stops the servers. What the game throws while a session runs
/// (the engine stand-in prints it as "[Exception]") fails the session.
/// </summary>
public class GameSession : IDisposable
{
	// Standard output, with the exception lines kept apart.
	class ExceptionWatch : TextWriter
	{
		public readonly List<string> exceptions = new List<string>();
		readonly TextWriter output;

		public ExceptionWatch(TextWriter output)
		{
			this.output = output;
		}

		public override Encoding Encoding
		{
			get { return output.Encoding; }
		}

		public override void Write(char value)
		{
			output.Write(value);
		}

		public override void WriteLine(string value)
		{
			if (value != null && value.StartsWith("[Exception]"))
			{
				lock (exceptions)
				{
					exceptions.Add(value);
				}
			}
			output.WriteLine(value);
		}
	}

	static ExceptionWatch watch = new ExceptionWatch(Console.Out);

	static GameSession()
	{
		Console.SetOut(watch);
	}

	public GameService game;
	VersionServer version;
	string persistent;

	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>Boots into the scene named, the server holding the player of the state file named; seed, when given, edits the player's state first.</summary>
	public static GameSession Boot(Action<PlayerState> seed = null, string scene = "garage", string player = "player.json")
	{
		Engine.Reset();
		lock (watch.exceptions)
		{
			watch.exceptions.Clear();
		}
		// A new run starts as a relogon does: no queued garage events (the last session's may wait on its
		// destroyed dialogs) and no garage page; and as a new process does, with the back key on and none of
		// the last session's back-key actions (a dialog shown while inactive keeps its own).
		EventQueue.Clear();
		EventQueue.IsEnable = true;
		GaragePageController.Clear();
		BackController.isEnable = true;
		BackController.Clear();
		// Nor its race records, which the game keeps for the run alone.
		UserProfile.instance = new UserProfile();
		// And the friends page opening on its first tab (the friends reminder turns it to the second).
		SocialView.DefaultID = 0;
		// Nor a bundle load of the last session's left under way: its coroutine went with the engine, and a
		// later load of that bundle would wait on it for ever.
		HashSet<string> loading = (HashSet<string>)typeof(AssetBundleManager).GetField("s_loading", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		loading.Clear();
		GameSession session = new GameSession();
		PlayerState state = PlayerState.Load(Path.Combine(AppContext.BaseDirectory, player));
		if (seed != null)
		{
			seed(state);
		}
		Rules rules = new Rules(state);
		session.game = new GameService(rules);
		session.game.Start(0);
		int httpPort = FreePort();
		session.version = new VersionServer(httpPort, "127.0.0.1:" + session.game.port, null, 1);
		session.version.Start();
		rules.storage = session.version;
		Environment.SetEnvironmentVariable(DRNetwork.SERVER_SETTING, "127.0.0.1:" + session.game.port);
		Environment.SetEnvironmentVariable(DRNetwork.VERSION_SERVER_SETTING, "http://127.0.0.1:" + httpPort);
		session.persistent = Path.Combine(Path.GetTempPath(), "LantevanBoot" + Guid.NewGuid().ToString("N"));
		if (scene == "garage")
		{
			return session.UntilGarageLoaded(() => Player.Program.Start(Player.Program.FindDataFolder(), session.persistent));
		}
		Player.Program.Start(Player.Program.FindDataFolder(), session.persistent);
		return session.Until(() => Engine.loadedScene == scene);
	}

	/// <summary>Runs start, then steps until the garage it leads to is done loading (has picked its page).</summary>
	public GameSession UntilGarageLoaded(Action start)
	{
		bool loaded = false;
		Action onLoaded = () => loaded = true;
		GaragePageController.delegateOnLoadDone += onLoaded;
		try
		{
			start();
			return Until(() => Engine.loadedScene == "garage" && loaded);
		}
		finally
		{
			GaragePageController.delegateOnLoadDone -= onLoaded;
		}
	}

	/// <summary>A player past the tutorial, to whom the back key and what the server pushes are open.</summary>
	public static void TutorialDone(PlayerState state)
	{
		state.properties["TutorialStep"] = new List<byte>(OperatorUtil.IntToBytes((int)TutorialController.TutorialStep.End));
	}

	/// <summary>Whether a player can press the touchable: shown, enabled and taking touches.</summary>
	public static bool Pressable(TouchableObject touchable)
	{
		return touchable.gameObject.activeInHierarchy && touchable.enabled && touchable.IsTouchEnable;
	}

	static void AssertPressable(TouchableObject touchable)
	{
		Assert.True(Pressable(touchable), "not pressable: " + touchable.name + " (shown " + touchable.gameObject.activeInHierarchy + ", touch " + touchable.IsTouchEnable + ")");
	}

	/// <summary>A finger down or up, as the touch manager delivers it: SetDownEvent keeps its handler in
	/// OnUpHandler, SetUpEvent in OnDownHandler.</summary>
	public static void Touch(TouchableObject touchable, bool down)
	{
		AssertPressable(touchable);
		FieldInfo handler = typeof(TouchableObject).GetField(down ? "OnUpHandler" : "OnDownHandler", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		((Func<TouchWrapper, bool>)handler.GetValue(touchable))(null);
	}

	/// <summary>A tap on a touchable, as the touch manager delivers it (with where it lands, to one that asks).</summary>
	public static void Tap(TouchableObject touchable, Vector2? at = null)
	{
		AssertPressable(touchable);
		FieldInfo onClick = typeof(TouchableObject).GetField("OnClickHandler", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		TouchWrapper touch = null;
		if (at != null)
		{
			touch = new TouchWrapper(0);
			touch.CurPosition = at.Value;
		}
		((Func<TouchWrapper, bool>)onClick.GetValue(touchable))(touch);
	}

	/// <summary>A tap on the shown tile of a garage menu (the entry page's or the remodel page's bar) labelled with that string.</summary>
	public static void TapTile(string labelID)
	{
		BindingFlags inspector = BindingFlags.Instance | BindingFlags.NonPublic;
		GarageEntryItemView tile = null;
		StepUntil(() => (tile = Array.Find(UnityEngine.Object.FindObjectsOfType<GarageEntryItemView>(), item => item.gameObject.activeInHierarchy
			&& ((NativeTextSprite)typeof(GarageEntryItemView).GetField("mTextCmp", inspector).GetValue(item)).text == StringConfig.GetString(labelID))) != null);
		Tap(((Sprite)typeof(GarageEntryItemView).GetField("mBackgroundSprite", inspector).GetValue(tile)).touchableObject);
	}

	/// <summary>The back key (Escape on Android), pressed and let go a frame apart.</summary>
	public static void PressBack()
	{
		Input.SetKey(KeyCode.Escape, true);
		Engine.Step();
		Input.SetKey(KeyCode.Escape, false);
		Engine.Step();
	}

	/// <summary>Steps until done holds; a session that doesn't get there is stopped, so the next one starts clean.</summary>
	public GameSession Until(Func<bool> done)
	{
		try
		{
			StepUntil(done);
		}
		catch
		{
			Dispose();
			throw;
		}
		return this;
	}

	/// <summary>Runs frames, a little apart so the network threads answer, until done holds.</summary>
	public static void StepUntil(Func<bool> done, int frames = 4000)
	{
		for (int frame = 0; frame < frames && !done(); frame++)
		{
			Engine.Step();
			Thread.Sleep(5);
		}
		NoException();
		Assert.True(done());
	}

	static void NoException()
	{
		lock (watch.exceptions)
		{
			Assert.True(watch.exceptions.Count == 0, string.Join(Environment.NewLine, watch.exceptions));
		}
	}

	public void Dispose()
	{
		DRNetwork.DisConnect(() => { });
		version.Stop();
		game.Stop();
		if (Directory.Exists(persistent))
		{
			Directory.Delete(persistent, true);
		}
		NoException();
	}
}
