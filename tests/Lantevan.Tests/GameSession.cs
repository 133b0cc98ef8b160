using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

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

	/// <summary>Boots into the scene named; seed, when given, edits the player's state first.</summary>
	public static GameSession Boot(Action<PlayerState> seed = null, string scene = "garage")
	{
		Engine.Reset();
		lock (watch.exceptions)
		{
			watch.exceptions.Clear();
		}
		// A new run starts as a relogon does: no queued garage events (the last session's may wait on its
		// destroyed dialogs) and no garage page.
		EventQueue.Clear();
		EventQueue.IsEnable = true;
		GaragePageController.Clear();
		GameSession session = new GameSession();
		PlayerState state = PlayerState.Load(Path.Combine(AppContext.BaseDirectory, "player.json"));
		if (seed != null)
		{
			seed(state);
		}
		session.game = new GameService(new Rules(state));
		session.game.Start(0);
		int httpPort = FreePort();
		session.version = new VersionServer(httpPort, "127.0.0.1:" + session.game.port, null, 1);
		session.version.Start();
		Environment.SetEnvironmentVariable(DRNetwork.SERVER_SETTING, "127.0.0.1:" + session.game.port);
		Environment.SetEnvironmentVariable(DRNetwork.VERSION_SERVER_SETTING, "http://127.0.0.1:" + httpPort);
		session.persistent = Path.Combine(Path.GetTempPath(), "LantevanBoot" + Guid.NewGuid().ToString("N"));
		bool loaded = false;
		Action onLoaded = () => loaded = true;
		GaragePageController.delegateOnLoadDone += onLoaded;
		try
		{
			Player.Program.Start(Player.Program.FindDataFolder(), session.persistent);
			// The garage has picked its first page once it is done loading.
			return session.Until(() => Engine.loadedScene == scene && (scene != "garage" || loaded));
		}
		finally
		{
			GaragePageController.delegateOnLoadDone -= onLoaded;
		}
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
