using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

public class BootTests
{
	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	[Fact]
	public void TheBootReachesTheGarageWithThePlayersDataFromTheServer()
	{
		Engine.Reset();
		GameService game = new GameService(new Rules(PlayerState.Load(Path.Combine(AppContext.BaseDirectory, "player.json"))));
		game.Start(0);
		int httpPort = FreePort();
		VersionServer version = new VersionServer(httpPort, "127.0.0.1:" + game.port, null, 1);
		version.Start();
		Environment.SetEnvironmentVariable(DRNetwork.SERVER_SETTING, "127.0.0.1:" + game.port);
		Environment.SetEnvironmentVariable(DRNetwork.VERSION_SERVER_SETTING, "http://127.0.0.1:" + httpPort);
		string persistent = Path.Combine(Path.GetTempPath(), "LantevanBoot" + Guid.NewGuid().ToString("N"));
		try
		{
			Player.Program.Start(Player.Program.FindDataFolder(), persistent);
			for (int frame = 0; frame < 1000 && Engine.loadedScene != "garage"; frame++)
			{
				Engine.Step();
				Thread.Sleep(5);
			}
			Assert.Equal("garage", Engine.loadedScene);
			Assert.Equal(SceneController.Type.Garage, SceneController.currentType);
			Assert.Equal("Racer", UserProfile.nickname);
			Assert.Equal(60000, UserProfile.Dollar);
			Assert.Equal("car-26-1", UserProfile.CurrentCar.car_profile_id);
		}
		finally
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
}
