using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceJobTests
{
	static void Fonts()
	{
		foreach (UnityEngine.Object o in Resources.FindObjectsOfTypeAll(typeof(NativeTextSprite)))
		{
			NativeTextSprite t = (NativeTextSprite)o;
			if (t.font == null) t.font = new Font();
		}
	}

	static void Step(Func<bool> done, int frames = 2000)
	{
		var sw = System.Diagnostics.Stopwatch.StartNew();
		for (int i = 0; i < frames && !done(); i++) { Engine.Step(); if (i % 100 == 0) Console.WriteLine("f" + i + " t=" + Time.time + " ms=" + sw.ElapsedMilliseconds + " st=" + (RacingObserver.Instance == null ? "-" : RacingObserver.Instance.status.ToString())); }
		Console.WriteLine("STEP done=" + done() + " scene=" + Engine.loadedScene + " type=" + SceneController.currentType);
		Assert.True(done());
	}

	[Fact]
	public void Explore()
	{
		using (GameSession.Boot())
		{
			SceneController.delegatePreSceneChange += (a, b, c) => {
			SceneLoadingDialog d = DialogManager.LoadDialog<SceneLoadingDialog>();
			((NativeTextSprite)typeof(SceneLoadingDialog).GetField("_tipText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d)).font = new Font(); };
			SceneController.ToScene(SceneController.Type.Online, null, true);
			Step(() => Engine.loadedScene == "world");
			WorldMapController.ToCareerRacing();
			Step(() => Engine.loadedScene == "training");
			TrainingController.ToTraining();
			Step(() => Engine.loadedScene == "race");
			Step(() => RacingObserver.Instance != null && RacingObserver.Instance.status == RacingStatus.Racing, 3000);
			Step(() => false, 3000);
		}
	}
}
