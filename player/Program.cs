// The start: plays Unity's part for the game: the scene table, the first scene and the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
		// A scene names its scripts, so a script not in the build is reported missing, as Unity does.
		static void RegisterScenes()
		{
			Engine.RegisterScene("firstLoading", Scripts("LogonBoot"));
			Engine.RegisterScene("logon", Scripts("LogonBoot"));
			Engine.RegisterScene("FirstMenu");
			Engine.RegisterScene("garage", Scripts("GarageSceneEntry"));
			Engine.RegisterScene("garageModel", Scripts("GarageScene"));
			Engine.RegisterScene("carbooth", Scripts("BoothSceneEntry", "BoothScene"));
			Engine.RegisterScene("world", Scripts("WorldSceneEntry"));
			Engine.RegisterScene("race", Scripts("RacingSceneInit", "RacingObserver"));
			Engine.RegisterScene("race_track", Scripts("RacingSceneInit", "RacingObserver"));
			Engine.RegisterScene("nightCityModel");
			Engine.RegisterScene("training", Scripts("TrainingEntry"));
			Engine.RegisterScene("dailyRank", Scripts("RankRacingSceneEntry"));
			Engine.RegisterScene("eliminationMatch", Scripts("EliminationSceneEntry"));
			Engine.RegisterScene("shop", Scripts("ShopSceneEntry"));
		}

		static Type[] Scripts(params string[] names)
		{
			Assembly game = Assembly.Load("Assembly-CSharp");
			List<Type> scripts = new List<Type>();
			foreach (string name in names)
			{
				Type script = game.GetType(name);
				if (script == null)
				{
					Debug.LogWarning("The referenced script " + name + " is missing");
				}
				else
				{
					scripts.Add(script);
				}
			}
			return scripts.ToArray();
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
