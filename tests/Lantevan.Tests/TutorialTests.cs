using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using Xunit;

public class TutorialTests
{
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
	public void EachStepDoneMovesToTheNextAndIsKeptOnTheServer()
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

			TutorialController.MakeStepToNull();
			TutorialController.NextStep();
			TutorialController.NextStep();
			Assert.Equal(TutorialController.TutorialStep.BoothEntry, TutorialController.Step);

			List<byte> saved = null;
			DRNetwork.RequestCustomProperty(CustomAction.GET, "TutorialStep", null, bytes => saved = bytes);
			StepUntil(() => saved != null);
			Assert.Equal((int)TutorialController.TutorialStep.BoothEntry, OperatorUtil.BytesToInt(saved.ToArray()));
		}
		finally
		{
			DRNetwork.DisConnect(() => { });
			server.Stop();
		}
	}
}
