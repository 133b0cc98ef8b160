using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The game as player runs it, against the game-server stand-in on loopback: Boot() runs the
/// real boot into the garage; Dispose stops the servers.
/// </summary>
public class GameSession : IDisposable
{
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
		// A new run starts with no queued garage events (the last session's may wait on its destroyed dialogs).
		EventQueue.Clear();
		EventQueue.IsEnable = true;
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
		Player.Program.Start(Player.Program.FindDataFolder(), session.persistent);
		return session.Until(() => Engine.loadedScene == scene);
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
		Assert.True(done());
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
	}
}
