// The start: plays Unity's part for the game: the scene table, the first scene and the frame loop.
using System;
using System.IO;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// player [--frames N] [--data folder] [--persistent folder]
	/// Runs the game from its first scene until Application.Quit or N frames, then prints the scene it
	/// is in. The game finds the server through LANTEVAN_SERVER and LANTEVAN_VERSION_SERVER (loopback
	/// by default).
	/// </summary>
	public static class Program
	{
		public const string FIRST_SCENE = "firstLoading";

		public static int Main(string[] args)
		{
			int frames = int.MaxValue;
			string data = FindDataFolder();
			string persistent = Engine.persistentFolder;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
				case "--frames": frames = int.Parse(args[i + 1]); break;
				case "--data": data = args[i + 1]; break;
				case "--persistent": persistent = args[i + 1]; break;
				default:
					Console.Error.WriteLine("unknown option " + args[i]);
					return 2;
				}
			}
			if (data == null)
			{
				Console.Error.WriteLine("no 001_Lantevan/data found above " + AppContext.BaseDirectory + "; give --data");
				return 2;
			}
			Start(data, persistent);
			int run = Engine.Run(frames);
			Console.WriteLine("ended after " + run + " frames in scene " + Engine.loadedScene);
			return 0;
		}

		public static void Start(string dataFolder, string persistentFolder)
		{
			Engine.dataFolder = Path.GetFullPath(dataFolder);
			Engine.persistentFolder = Path.GetFullPath(persistentFolder);
			RegisterScenes();
			Engine.LoadFirstScene(FIRST_SCENE);
		}

		// SceneController's scene names and the components each holds, as the code reaches them: the
		// boot runs first and again on relogon; the model scenes load additively over the garage and race.
		static void RegisterScenes()
		{
			Engine.RegisterScene("firstLoading", typeof(LogonBoot));
			Engine.RegisterScene("logon", typeof(LogonBoot));
			Engine.RegisterScene("FirstMenu");
			Engine.RegisterScene("garage", typeof(GarageSceneEntry));
			Engine.RegisterScene("garageModel", typeof(GarageScene));
			Engine.RegisterScene("carbooth", typeof(BoothSceneEntry), typeof(BoothScene));
			Engine.RegisterScene("world", typeof(WorldSceneEntry));
			Engine.RegisterScene("race", typeof(RacingSceneInit), typeof(RacingObserver));
			Engine.RegisterScene("race_track", typeof(RacingSceneInit), typeof(RacingObserver));
			Engine.RegisterScene("nightCityModel");
			Engine.RegisterScene("training", typeof(TrainingEntry));
			Engine.RegisterScene("dailyRank", typeof(RankRacingSceneEntry));
			Engine.RegisterScene("eliminationMatch", typeof(EliminationSceneEntry));
			Engine.RegisterScene("shop", typeof(ShopSceneEntry));
		}

		public static string FindDataFolder()
		{
			for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
			{
				string data = Path.Combine(dir.FullName, "001_Lantevan", "data");
				if (Directory.Exists(data))
				{
					return data;
				}
			}
			return null;
		}
	}
}
