using System;
using System.IO;
using System.Threading;
using GameServer;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.jallabex.protocol.Logon;
using UnityEngine;
using Xunit;

public class GameServerTests
{
	// Frames the engine steps, a little apart, until the network thread has answered.
	static void StepUntil(Func<bool> done)
	{
		for (int frame = 0; frame < 500 && !done(); frame++)
		{
			Engine.Step();
			Thread.Sleep(10);
		}
		Assert.True(done());
	}

	[Fact]
	public void BuyingACarOverTheGamesOwnNetworkTakesItsPriceAndStartsItsDelivery()
	{
		Engine.Reset();
		GameService server = new GameService(new Rules(PlayerState.Load(Path.Combine(AppContext.BaseDirectory, "player.json"))));
		server.Start(0);
		Environment.SetEnvironmentVariable(DRNetwork.SERVER_SETTING, "127.0.0.1:" + server.port);
		try
		{
			bool connected = false;
			DRNetwork.Connect(ok => connected = ok);
			StepUntil(() => connected);

			LogonResponse logon = null;
			DRNetwork.RequestLogon("device-1", response => logon = response);
			StepUntil(() => logon != null);
			Assert.Equal(1001, logon.accountID);

			ResponseBuyCar bought = null;
			DRNetwork.RequestBuyCar(27, PurchaseType.Dollar, 25000, response => bought = response);
			StepUntil(() => bought != null);
			Assert.Equal(35000, bought.Dollar);

			ResponseInit init = null;
			DRNetwork.RequestGameInit(response => init = response);
			StepUntil(() => init != null);
			Assert.Equal(35000, init.User.dollar);
			Assert.True(init.Garage.Delivers.CarInfo.ContainsKey(27));
			Assert.True(init.Garage.Delivers.CarInfo[27].LeftTime > 0);
		}
		finally
		{
			DRNetwork.DisConnect(() => { });
			server.Stop();
		}
	}
}
