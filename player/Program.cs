// The start: plays Unity's part for the game: the scene table, the first scene and the frame loop.
using System;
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
			Engine.inspectorValues = SetInspectorValues;
			Engine.LoadFirstScene("firstLoading");
		}

		// SceneController's scene names and the components each holds, as the code reaches them: the
		// first scene loads the boot bundles, then the logon scene runs the boot (again on relogon); a
		// scene with a 2D UI has its Camera2D, first, as the UI looks for it while waking; the model
		// scenes load additively over the garage and the race; the booth and the race move their own 3D
		// camera, next, as they reach it through Camera.main while waking.
		static void RegisterScenes()
		{
			Engine.RegisterScene("firstLoading", typeof(Camera2D), typeof(FirstLoadingEntry));
			Engine.RegisterScene("logon", typeof(Camera2D), typeof(LogonBoot));
			Engine.RegisterScene("FirstMenu");
			Engine.RegisterScene("garage", typeof(Camera2D), typeof(GarageSceneEntry));
			Engine.RegisterScene("garageModel", typeof(GarageScene));
			Engine.RegisterScene("carbooth", typeof(Camera2D), typeof(Camera), typeof(BoothSceneEntry), typeof(BoothScene));
			Engine.RegisterScene("world", typeof(Camera2D), typeof(WorldSceneEntry));
			Engine.RegisterScene("race", typeof(Camera2D), typeof(Camera), typeof(RacingSceneInit), typeof(RacingObserver));
			Engine.RegisterScene("race_track", typeof(Camera2D), typeof(Camera), typeof(RacingSceneInit), typeof(RacingObserver));
			Engine.RegisterScene("nightCityModel");
			Engine.RegisterScene("training", typeof(Camera2D), typeof(TrainingEntry));
			Engine.RegisterScene("dailyRank", typeof(Camera2D), typeof(RankRacingSceneEntry));
			Engine.RegisterScene("eliminationMatch", typeof(Camera2D), typeof(EliminationSceneEntry));
			Engine.RegisterScene("shop", typeof(Camera2D), typeof(ShopSceneEntry));
		}

		// What the scenes' and prefabs' inspectors set that the code relies on: the 2D camera's designed size (the
		// UI's 854x480, as Camera2D.Reset sets it up) and the image slots the code indexes (left blank: no art).
		static void SetInspectorValues(Component component)
		{
			Camera2D camera2D = component as Camera2D;
			if (camera2D != null)
			{
				camera2D.designedHeight = 854;
				camera2D.designedWidth = 480;
			}
			// The world map (WorldMapUI): the markers sit on the map that WorldMapTouch drags, a blank map image
			// 690 high (as WorldMapTouch's sizing assumes) and the drag's flick and rebound speeds.
			WorldMap worldMap = component as WorldMap;
			if (worldMap != null)
			{
				worldMap.rankRace = worldMap.transform.Find("Map/rankRace");
				worldMap.kickoutRace = worldMap.transform.Find("Map/kickoutRace");
				worldMap.deadlyRace = worldMap.transform.Find("Map/deadlyRace");
				worldMap.friendRace = worldMap.transform.Find("Map/friendRace");
				worldMap.strangerRace = worldMap.transform.Find("Map/strangerRace");
			}
			WorldMapTouch mapTouch = component as WorldMapTouch;
			if (mapTouch != null)
			{
				Texture mapImage = new Texture();
				mapImage.width = 1380;
				mapImage.height = 690;
				TextureRegion mapRegion = ScriptableObject.CreateInstance<TextureRegion>();
				mapRegion.Init(mapImage);
				mapTouch.sprite.SetImageRegion(mapRegion);
				mapTouch.maxVelocity = 2000f;
				mapTouch.boundaryWidth = 2000f;
				mapTouch.reboundMaxVelocity = 1000f;
				mapTouch.reboundBoundaryWidth = 4000f;
			}
			RacingInfoAwardView award = component as RacingInfoAwardView;
			if (award != null)
			{
				// The three ranks' icons and amounts the league panel fills.
				Sprite[] icons = new Sprite[3];
				NativeTextSprite[] amounts = new NativeTextSprite[3];
				for (int i = 0; i < icons.Length; i++)
				{
					icons[i] = new GameObject("icon" + i).AddComponent<Sprite>();
					icons[i].transform.SetParent(award.transform, false);
					amounts[i] = new GameObject("amount" + i).AddComponent<NativeTextSprite>();
					amounts[i].font = new Font();
					amounts[i].transform.SetParent(award.transform, false);
				}
				typeof(RacingInfoAwardView).GetField("hgj", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(award, icons);
				typeof(RacingInfoAwardView).GetField("ࡽ", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(award, amounts);
			}
			WorldMapDesPanel desPanel = component as WorldMapDesPanel;
			if (desPanel != null)
			{
				// The time count's font materials: its label's font, with no other materials.
				BindingFlags fields = BindingFlags.Instance | BindingFlags.NonPublic;
				object timeCount = typeof(WorldMapDesPanel).GetField("m_timeCount", fields).GetValue(desPanel);
				NativeTextSprite label = (NativeTextSprite)typeof(SaleTimeCountView).GetField("textCount", fields).GetValue(timeCount);
				FontMaterialManager.CustomFont labelFont = new FontMaterialManager.CustomFont();
				typeof(FontMaterialManager.CustomFont).GetField("font", fields).SetValue(labelFont, label.font);
				typeof(FontMaterialManager.CustomFont).GetField("materials", fields).SetValue(labelFont, new Material[0]);
				FontMaterialManager fontMaterials = ScriptableObject.CreateInstance<FontMaterialManager>();
				typeof(FontMaterialManager).GetField("customFonts", fields).SetValue(fontMaterials, new FontMaterialManager.CustomFont[] { labelFont });
				typeof(SaleTimeCountView).GetField("m_fontMaterialMgr", fields).SetValue(timeCount, fontMaterials);
			}
			AvatarFrameView avatarFrame = component as AvatarFrameView;
			if (avatarFrame != null)
			{
				avatarFrame.frameBackground = new TextureRegion[4];
				avatarFrame.frameBoosterBackground = new TextureRegion[3];
			}
			UpgradeMasterView upgradeMaster = component as UpgradeMasterView;
			if (upgradeMaster != null)
			{
				upgradeMaster.ImageMasters = new TextureRegion[3];
			}
			TextSprite text = component as TextSprite;
			if (text != null)
			{
				// A font with no glyphs and one blank material, which the setter picks.
				TextFont font = ScriptableObject.CreateInstance<TextFont>();
				font.Apply(new char[0], new Rect[0], new Material[] { new Material((Shader)null) }, 1, 1);
				text.font = font;
			}
			LoginRewardDialog loginReward = component as LoginRewardDialog;
			if (loginReward != null)
			{
				loginReward.images = new TextureRegion[6];
			}
			PlayerProfileDialog profile = component as PlayerProfileDialog;
			if (profile != null)
			{
				profile.recordTitleIconTextureRegion = new TextureRegion[6];
			}
			TaskItemView taskItem = component as TaskItemView;
			if (taskItem != null)
			{
				// The four reward slots, each with its amount label.
				GameObject[] rewards = new GameObject[4];
				NativeTextSprite[] labels = new NativeTextSprite[4];
				for (int i = 0; i < rewards.Length; i++)
				{
					rewards[i] = new GameObject("reward" + i);
					rewards[i].transform.SetParent(taskItem.transform, false);
					labels[i] = rewards[i].AddComponent<NativeTextSprite>();
				}
				typeof(TaskItemView).GetField("_taskReward", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(taskItem, rewards);
				typeof(TaskItemView).GetField("_labelTaskMoney", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(taskItem, labels);
			}
			CarStageWindow stageWindow = component as CarStageWindow;
			if (stageWindow != null)
			{
				// The five stage pips set_stage shows.
				Sprite[] pips = new Sprite[5];
				for (int i = 0; i < pips.Length; i++)
				{
					pips[i] = new GameObject("stage" + i).AddComponent<Sprite>();
					pips[i].transform.SetParent(stageWindow.transform, false);
				}
				typeof(CarStageWindow).GetField("_stageSprits", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(stageWindow, pips);
			}
			DailyRankPropsPanelView propsPanel = component as DailyRankPropsPanelView;
			if (propsPanel != null)
			{
				// The six props' icons.
				typeof(DailyRankPropsPanelView).GetField("iconTextureRegions", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(propsPanel, new TextureRegion[6]);
			}
			LeagueAwardDialog leagueAward = component as LeagueAwardDialog;
			if (leagueAward != null)
			{
				// The medals of the first three places.
				typeof(LeagueAwardDialog).GetField("m_rankNumberImage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(leagueAward, new TextureRegion[3]);
			}
			RacingUIView racingUI = component as RacingUIView;
			if (racingUI != null)
			{
				// Neutral and the six gears a car has at most.
				racingUI.gearNumberImages = new TextureRegion[7];
			}
			GearLightView gearLight = component as GearLightView;
			if (gearLight != null)
			{
				// The five shift lights Level shows.
				gearLight.points = new GameObject[5];
				for (int i = 0; i < gearLight.points.Length; i++)
				{
					gearLight.points[i] = new GameObject("point" + i);
					gearLight.points[i].transform.SetParent(gearLight.transform, false);
					gearLight.points[i].AddComponent<Sprite>();
				}
			}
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
