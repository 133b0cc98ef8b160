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
		// camera, next, as they reach it through Camera.main while waking; each tutorial binding is in the
		// scene whose controllers it hooks (the booth's and the map's on that scene's UI, whose parts they
		// look up: Prefabs.json).
		static void RegisterScenes()
		{
			Engine.RegisterScene("firstLoading", typeof(Camera2D), typeof(FirstLoadingEntry));
			Engine.RegisterScene("logon", typeof(Camera2D), typeof(LogonBoot));
			Engine.RegisterScene("FirstMenu");
			Engine.RegisterScene("garage", typeof(Camera2D), typeof(GarageSceneEntry), typeof(TutorialGarageBinding));
			Engine.RegisterScene("garageModel", typeof(GarageScene));
			Engine.RegisterScene("carbooth", typeof(Camera2D), typeof(Camera), typeof(BoothSceneEntry), typeof(BoothScene));
			Engine.RegisterScene("world", typeof(Camera2D), typeof(WorldSceneEntry));
			Engine.RegisterScene("race", typeof(Camera2D), typeof(Camera), typeof(RacingSceneInit), typeof(RacingObserver));
			Engine.RegisterScene("race_track", typeof(Camera2D), typeof(Camera), typeof(RacingSceneInit), typeof(RacingObserver));
			Engine.RegisterScene("nightCityModel");
			Engine.RegisterScene("training", typeof(Camera2D), typeof(TrainingEntry), typeof(TutorialCarrerBinding));
			Engine.RegisterScene("dailyRank", typeof(Camera2D), typeof(RankRacingSceneEntry), typeof(TutorialRankRaceBinding));
			Engine.RegisterScene("eliminationMatch", typeof(Camera2D), typeof(EliminationSceneEntry), typeof(TutorialEliminationBinding));
			Engine.RegisterScene("shop", typeof(Camera2D), typeof(ShopSceneEntry));
		}

		// What the scenes' and prefabs' inspectors set that the code relies on: the 2D camera's designed size (the
		// UI's 854x480, as Camera2D.Reset sets it up), the image slots the code indexes (left blank: no art), and the
		// child parts, font materials and flags the code looks up.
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
			AvatarFrameView avatarFrame = component as AvatarFrameView;
			if (avatarFrame != null)
			{
				avatarFrame.frameBackground = new TextureRegion[4];
				avatarFrame.frameBoosterBackground = new TextureRegion[3];
			}
			MyCarPage carPage = component as MyCarPage;
			if (carPage != null)
			{
				// The six pages, one a car class: page0 to page5.
				carPage.T = int.Parse(carPage.name.Substring("page".Length));
			}
			UpgradeMasterView upgradeMaster = component as UpgradeMasterView;
			if (upgradeMaster != null)
			{
				upgradeMaster.ImageMasters = new TextureRegion[3];
				// Its tutorial binding, on a child (a placeholder's named child carries what is asked of it).
				upgradeMaster.transform.Find("TutorialUpgradeMasterBinding").GetComponent<TutorialUpgradeMasterBinding>();
			}
			TextSprite text = component as TextSprite;
			if (text != null)
			{
				// A font with no glyphs and one blank material, which the setter picks.
				TextFont font = ScriptableObject.CreateInstance<TextFont>();
				font.Apply(new char[0], new Rect[0], new Material[] { new Material((Shader)null) }, 1, 1);
				text.font = font;
			}
			UpgradeDoneDialog upgradeDone = component as UpgradeDoneDialog;
			if (upgradeDone != null)
			{
				// One star a part level, 1 to 5.
				SetField(upgradeDone, "starLevelTextures", new TextureRegion[5]);
			}
			EliminationUI elimination = component as EliminationUI;
			if (elimination != null)
			{
				// One bottom bar: the one the page shows is the one the match view sets.
				EliminationMatchView matchView = GetField<EliminationMatchView>(elimination, "eliminationMatchView");
				UnityEngine.Object.DestroyImmediate(matchView.bottomView.gameObject);
				matchView.bottomView = GetField<EliminationBottomView>(elimination, "bottomView");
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
			SocialView social = component as SocialView;
			if (social != null)
			{
				// Friends, random players, requests.
				SetField(social, "sTabIcon", new TextureRegion[3]);
				social.sTabIconSelected = new TextureRegion[3];
			}
			ClubSocialPanelView clubSocial = component as ClubSocialPanelView;
			if (clubSocial != null)
			{
				// Club info, members, applications.
				SetField(clubSocial, "tab", Children<Sprite>(clubSocial, "tab", 3));
				SetField(clubSocial, "tabIcon", new TextureRegion[3]);
				SetField(clubSocial, "tabLabel", new TextureRegion[3]);
			}
			ClubEditorPanelView clubEditor = component as ClubEditorPanelView;
			if (clubEditor != null)
			{
				// One glory icon for every sixteen of the thirty glory levels.
				SetField(clubEditor, "_gloryIconTextureRegions", new TextureRegion[2]);
			}
			RankingView ranking = component as RankingView;
			if (ranking != null)
			{
				// Clubs, players.
				SetField(ranking, "m_Tabs", Children<Sprite>(ranking, "tab", 2));
			}
			ClubRankControlView clubRank = component as ClubRankControlView;
			if (clubRank != null)
			{
				// Weekly, all-time.
				SetField(clubRank, "m_tabs", Children<Sprite>(clubRank, "tab", 2));
			}
			PlayerRankControlView playerRank = component as PlayerRankControlView;
			if (playerRank != null)
			{
				// Friends, weekly, all-time.
				SetField(playerRank, "m_tabs", Children<Sprite>(playerRank, "tab", 3));
			}
			ShopEntryPanelView shopEntry = component as ShopEntryPanelView;
			if (shopEntry != null)
			{
				// The four entries.
				SetField(shopEntry, "_regions", new TextureRegion[4]);
			}
			ShopView shop = component as ShopView;
			if (shop != null)
			{
				// The icons repeat every four items.
				SetField(shop, "goldIcons", new TextureRegion[4]);
				SetField(shop, "dollarIcons", new TextureRegion[4]);
			}
			ShopVIPPanelView shopVIP = component as ShopVIPPanelView;
			if (shopVIP != null)
			{
				// One image a VIP status.
				SetField(shopVIP, "vipImages", new TextureRegion[4]);
			}
			BoothListTab boothList = component as BoothListTab;
			if (boothList != null)
			{
				// The car item the list copies: a list item the tab's code looks up.
				boothList.itemCarPrefab.GetComponent<BoothListItemView>();
			}
			TopNotificationChecker notifications = component as TopNotificationChecker;
			if (notifications != null)
			{
				// The garage pops every kind of banner.
				notifications.checkFriendRequest = true;
				notifications.checkChatMessage = true;
				notifications.checkChallenge = true;
				notifications.checkCommon = true;
				notifications.checkTask = true;
				notifications.checkToast = true;
			}
			NotiClaimView claim = component as NotiClaimView;
			if (claim != null)
			{
				// Ranking, end of round, league, task.
				SetField(claim, "iconRegions", new TextureRegion[4]);
			}
			TopBar topBar = component as TopBar;
			if (topBar != null)
			{
				// Its fuel gauge, which the race buttons flash.
				topBar.transform.Find("OilStation").GetComponent<OilStationView>();
			}
			DailyRankPropsPanelView props = component as DailyRankPropsPanelView;
			if (props != null)
			{
				// One icon a prop.
				SetField(props, "iconTextureRegions", new TextureRegion[5]);
			}
			RacingInfoAwardView award = component as RacingInfoAwardView;
			if (award != null)
			{
				// The three places' icons and amounts.
				SetField(award, "hgj", Children<Sprite>(award, "icon", 3));
				SetField(award, "ࡽ", Children<NativeTextSprite>(award, "amount", 3));
			}
			LeagueAwardDialog leagueAward = component as LeagueAwardDialog;
			if (leagueAward != null)
			{
				// The first three places.
				SetField(leagueAward, "m_rankNumberImage", new TextureRegion[3]);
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
			TutorialGuideDialog guide = component as TutorialGuideDialog;
			if (guide != null)
			{
				// One icon a race kind (RaceIconStatus but Null), one a tier (T2 to T6).
				SetField(guide, "raceIconRegion", new TextureRegion[8]);
				SetField(guide, "tierIconRegion", new TextureRegion[5]);
			}
			SaleLabelView saleLabel = component as SaleLabelView;
			if (saleLabel != null)
			{
				SetField(saleLabel, "m_fontMaterialMgr", FontMaterials(GetField<NativeTextSprite>(saleLabel, "m_textGo").font));
			}
			SaleTimeCountView saleTimeCount = component as SaleTimeCountView;
			if (saleTimeCount != null)
			{
				SetField(saleTimeCount, "m_fontMaterialMgr", FontMaterials(GetField<NativeTextSprite>(saleTimeCount, "textCount").font));
			}
		}

		// A font material list naming the font with the two materials the sale labels switch between.
		static FontMaterialManager FontMaterials(Font font)
		{
			FontMaterialManager.CustomFont custom = new FontMaterialManager.CustomFont();
			SetField(custom, "font", font);
			SetField(custom, "materials", new Material[] { new Material((Shader)null) { name = "AdobeHeitiStd-Regular_ZGreater" }, new Material((Shader)null) { name = "AdobeHeitiStd-Regular_GUI" } });
			FontMaterialManager manager = ScriptableObject.CreateInstance<FontMaterialManager>();
			SetField(manager, "customFonts", new FontMaterialManager.CustomFont[] { custom });
			return manager;
		}

		// Components of a type on count named children of a placeholder, as its inspector lists them.
		static T[] Children<T>(Component owner, string name, int count) where T : Component
		{
			T[] children = new T[count];
			for (int i = 0; i < count; i++)
			{
				children[i] = owner.transform.Find(name + i).GetComponent<T>();
			}
			return children;
		}

		static T GetField<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}

		static void SetField(object target, string name, object value)
		{
			target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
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
