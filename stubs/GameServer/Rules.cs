// Stand-in for the game's server: how each request the game sends is answered from the player's state, and what it changes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.JallaBex.Service;
using Lantevan.Jallabex.Protocol.Error;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.RaceRandom;
using Lantevan.Jallabex.Protocol.RaceRank;
using Lantevan.Jallabex.Protocol.RaceChallenge;
using Lantevan.Jallabex.Protocol.RaceTraining;
using Lantevan.jallabex.protocol.Logon;
using Lantevan.Jallabex.Protocol.GameData;
using Thrift.Protocol;

namespace GameServer
{
	/// <summary>
	/// A rule per request the jobs send, each answering from the player's state and changing it as
	/// the request implies; any other request gets the empty answer of its type.
	/// </summary>
	public class Rules
	{
		PlayerState mState;
		Dictionary<Type, Func<TBase, TBase>> mRules = new Dictionary<Type, Func<TBase, TBase>>();
		// Pushes a rule starts; the service sends them after its answer.
		List<KeyValuePair<ServiceIDs, TBase>> mPushes = new List<KeyValuePair<ServiceIDs, TBase>>();
		// The knockout match the player is in, and its league's tier.
		EliminationRacingDetail mElimination;
		byte mEliminationTier;
		Timer mEliminationClose;
		// Sends the pushes rules start outside an answer (the service sets it).
		public Action sendPushes;
		// Where the players' avatars are uploaded (the version server), when the stand-in has one.
		public VersionServer storage;
		int mRandomRaces;
		// The daily rank round the player is in: league, tier, group id, end, places by time, car.
		RacingInfo mRankLeague;
		byte mRankTier;
		string mRankGroup;
		DateTime mRankEnd;
		List<RankBean> mRankList;
		string mRankCar;
		int mRankOpponentTime;
		// The replays the game sent, by id.
		Dictionary<string, CarReplayData> mReplays = new Dictionary<string, CarReplayData>();

		public Rules(PlayerState state)
		{
			mState = state;
			Rule<LogonRequest>(Logon);
			Rule<RequestInit>(request => Init());
			Rule<RequestBuyCar>(BuyCar);
			Rule<RequestUpgradeCar>(UpgradeCar);
			Rule<RequestPickupCar>(PickupCar);
			Rule<RequestPickupAssembly>(PickupAssembly);
			Rule<RequestChangeMainCar>(ChangeMainCar);
			Rule<RequestModifyPlate>(ModifyPlate);
			Rule<RequestDesignCar>(DesignCar);
			Rule<RequestBuyPower>(BuyFuel);
			Rule<RequestUpdatePower>(request => { mState.user.oil = Math.Max(mState.user.oil, mState.user.oilMax); ResponseUpdatePower answer = new ResponseUpdatePower(); answer.FuelCount = mState.user.oil; return answer; });
			Rule<RequestCollectLoginReward>(CollectLoginReward);
			Rule<ReqPurchaseVipTool>(BuyVipTool);
			Rule<RequestBuyGiftPackage>(BuyGiftPackage);
			Rule<RequestUpdateAvatar>(request => { mState.user.avatalType = (byte)request.AvatarID; return new ResponseUpdateAvatar(); });
			Rule<ReqRSToken>(StorageToken);
			Rule<RequestUploadAvatar>(UploadAvatar);
			Rule<Lantevan.Jallabex.Protocol.UniqueCode.ReqGetUniqueCode>(request => { Lantevan.Jallabex.Protocol.UniqueCode.RspGetUniqueCode answer = new Lantevan.Jallabex.Protocol.UniqueCode.RspGetUniqueCode(); answer.uniqueCode = mState.user.userId.ToString("X8"); return answer; });
			Rule<ReqQueryTask>(request => { RspQueryTask answer = new RspQueryTask(); answer.taskDetails = mState.init.CurrentTaskDetailMap; return answer; });
			Rule<ReqCollectTaskAward>(CollectTaskAward);
			Rule<RequestFriend>(Friend);
			Rule<RequestApproveFriend>(ApproveFriend);
			Rule<RequestQueryUser>(request => { ResponseFriend answer = new ResponseFriend(); answer.friend_info = mState.FindPlayer(request.UserID); return answer; });
			Rule<IMMessage>(Chat);
			Rule<ReqDelPrivateInform>(DeletePrivateInform);
			Rule<RequestOtherGarage>(OtherGarage);
			Rule<ReqPraiseCar>(PraiseCar);
			Rule<RequestGetUserRank>(request => { ResponseGetUserRank answer = new ResponseGetUserRank(); answer.usersort_list = PlayerRanking(player => player.Score); return answer; });
			Rule<RequestGetUserWeeklyRank>(PlayerWeeklyRank);
			Rule<RequestCollectUserSortAward>(CollectPlayerAward);
			Rule<RequestGetGuildRank>(request => { ResponseGetGuildRank answer = new ResponseGetGuildRank(); answer.guildRankList = ClubRanking(); answer.guildOthersRankList = new List<GuildInfo>(); return answer; });
			Rule<RequestGetGuildWeeklyRank>(ClubWeeklyRank);
			Rule<RequestCollectGuildAward>(CollectClubAward);
			Rule<RequestCreateGuild>(CreateClub);
			Rule<RequestJoinGuild>(JoinClub);
			Rule<RequestPermitJoinGuild>(PermitJoinClub);
			Rule<RequestQuitGuild>(QuitClub);
			Rule<RequestDeleteGuild>(request => { if (LedClub(request.GuildID) == null) return Error(ErrorCodes.NotGuildManager); mState.init.GuildInfo = null; return new ResponseStatus(); });
			Rule<RequestConfigGuild>(ConfigClub);
			Rule<ReqRefreshOpps>(request => { RspRefreshOpps answer = new RspRefreshOpps(); answer.opps = mState.players; return answer; });
			Rule<RequestVerifyIAP>(VerifyPurchase);
			Rule<ReqCustomProperty>(CustomProperty);
			Rule<RequestUpdateName>(request => { mState.user.nickname = request.Name; return new ResponseStatus(); });
			Rule<RefreshIAPItems>(request => { RspRefreshIAPItems answer = new RspRefreshIAPItems(); answer.iapItems = mState.iapItems; return answer; });
			Rule<ReqInitRandomRace>(request => RandomRace(request.RandomAI));
			Rule<ReqSubmitRandomRace>(SubmitRandomRace);
			Rule<RequestStartTraining>(StartTraining);
			Rule<RequestTraining>(Training);
			Rule<RequestJoinRacing>(JoinElimination);
			Rule<RequestSubmitEliminationResult>(SubmitElimination);
			Rule<RequestRacingInfo>(RacingInfo);
			Rule<ReqJoinRank>(JoinRank);
			Rule<ReqRankList>(RankList);
			Rule<ReqStartRank>(StartRank);
			Rule<ReqSubmitRankResult>(SubmitRank);
			Rule<ReqStartElimination>(StartElimination);
			Rule<CarReplayData>(SubmitReplay);
			Rule<RequestReplay>(Replay);
			Rule<RequestCollectRacingAward>(request => mRankGroup != null && request.RacingUUID == mRankGroup ? CollectRankAward(request) : mElimination != null && request.RacingUUID == mElimination.topicId ? CollectEliminationAward(request) : Error(ErrorCodes.NoAwardPossible));
			Rule<BindRequest>(Bind);
			Rule<UnbindRequest>(request => { Bind(request.bindType, null); return new UnbindResponse(); });
			Rule<ReqAwardAction>(AwardSpread);
		}

		void Rule<T>(Func<T, TBase> rule) where T : TBase
		{
			mRules[typeof(T)] = request => rule((T)request);
		}

		public TBase Answer(TBase request)
		{
			lock (mState)
			{
				RestoreFuel();
				Func<TBase, TBase> rule;
				if (mRules.TryGetValue(request.GetType(), out rule))
				{
					return rule(request);
				}
				return EmptyAnswer(request);
			}
		}

		public List<KeyValuePair<ServiceIDs, TBase>> TakePushes()
		{
			lock (mState)
			{
				List<KeyValuePair<ServiceIDs, TBase>> pushes = mPushes;
				mPushes = new List<KeyValuePair<ServiceIDs, TBase>>();
				return pushes;
			}
		}

		/// <summary>
		/// The empty message the request is answered with: RequestX gets ResponseX, ReqX RspX, XRequest
		/// XResponse, in its namespace; a request without one of its own gets ResponseStatus.
		/// </summary>
		static TBase EmptyAnswer(TBase request)
		{
			Type type = request.GetType();
			string name = type.Name;
			if (type == typeof(RequestReplay))
			{
				return new CarReplayData();
			}
			if (type == typeof(RequestCreateGuild))
			{
				return new ResponseGuildInfo();
			}
			if (name.StartsWith("Request"))
			{
				name = "Response" + name.Substring(7);
			}
			else if (name.StartsWith("Req"))
			{
				name = "Rsp" + name.Substring(3);
			}
			else if (name.EndsWith("Request"))
			{
				name = name.Substring(0, name.Length - 7) + "Response";
			}
			else
			{
				name = "Rsp" + name;
			}
			Type answer = type.Assembly.GetType(type.Namespace + "." + name);
			return answer != null ? (TBase)Activator.CreateInstance(answer) : new ResponseStatus();
		}

		static ServerError Error(ErrorCodes code)
		{
			ServerError error = new ServerError();
			error.Code = code;
			return error;
		}

		// Takes the price in the currency named; false when the player has too little.
		bool Pay(PurchaseType type, int price)
		{
			UserInfo user = mState.user;
			if (price < 0 || (type == PurchaseType.Gold ? user.gold : user.dollar) < price)
			{
				return false;
			}
			if (type == PurchaseType.Gold)
			{
				user.gold -= price;
			}
			else
			{
				user.dollar -= price;
			}
			return true;
		}

		void Push(ServiceIDs service, TBase message)
		{
			mPushes.Add(new KeyValuePair<ServiceIDs, TBase>(service, message));
		}

		TBase Logon(LogonRequest request)
		{
			LogonResponse answer = new LogonResponse();
			answer.accountID = mState.user.userId;
			answer.loginInfo = mState.binding;
			return answer;
		}

		void Bind(BindType type, string code)
		{
			if (type == BindType.Facebook)
			{
				mState.binding.fbCode = code;
			}
			else
			{
				mState.binding.googlePlusCode = code;
			}
		}

		/// <summary>
		/// The social account becomes the player's; the answer names the account it now belongs to.
		/// </summary>
		TBase Bind(BindRequest request)
		{
			BindResponse answer = new BindResponse();
			if (!string.IsNullOrEmpty(request.code))
			{
				Bind(request.bindType, request.code);
				answer.accountID = request.uuid;
			}
			return answer;
		}

		/// <summary>
		/// Each spread action (binding, liking, following, rating) pays its gold once, as the
		/// server's spread data sets it.
		/// </summary>
		TBase AwardSpread(ReqAwardAction request)
		{
			SpreadData spread = mState.init.ServerGameData.SpreadData;
			if (!mState.awarded.Contains(request.action))
			{
				mState.awarded.Add(request.action);
				switch (request.action)
				{
				case AwardAction.BindFacebook: mState.user.gold += spread.FacebookBindGold; break;
				case AwardAction.FollowFacebook: mState.user.gold += spread.FacebookLikeGold; break;
				case AwardAction.FollowTwitter: mState.user.gold += spread.TwitterFollowGold; break;
				case AwardAction.RateGame: mState.user.gold += spread.RateGameGold; break;
				case AwardAction.BindGooglePlus: mState.user.gold += spread.GooglePlusGold; break;
				}
			}
			RspAwardAction answer = new RspAwardAction();
			answer.diamondNum = mState.user.dollar;
			answer.libertyStatueNum = mState.user.gold;
			answer.gold = mState.user.gold;
			return answer;
		}

		/// <summary>
		/// The avatar storage as the game's uploader reads it: the address first, the folder
		/// second, the token third.
		/// </summary>
		TBase StorageToken(ReqRSToken request)
		{
			RspToken answer = new RspToken();
			if (storage != null)
			{
				answer.UrlAuth = storage.address.TrimEnd('/');
				answer.Token = "avatars";
				answer.UrlStorage = storage.storageToken;
			}
			return answer;
		}

		/// <summary>
		/// The uploaded picture becomes the player's avatar, for the gold the game data sets (none
		/// for a VIP).
		/// </summary>
		TBase UploadAvatar(RequestUploadAvatar request)
		{
			if (string.IsNullOrEmpty(request.FileName))
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			if (!Pay(PurchaseType.Gold, mState.user.vipLevel >= 1 ? 0 : mState.init.ServerGameData.CustomAvatarCost))
			{
				return Error(ErrorCodes.NotEnoughGold);
			}
			mState.user.avatarPicVersion = request.FileName;
			ResponseUploadAvatar answer = new ResponseUploadAvatar();
			answer.FileName = request.FileName;
			return answer;
		}

		ResponseInit Init()
		{
			mState.RefreshTimes();
			UserInfo user = mState.user;
			double waited = (DateTime.UtcNow - mState.fuelTime).TotalSeconds;
			mState.init.OilRemainRecoverTime = user.oil >= user.oilMax ? 0 : Math.Max(0, (int)Math.Ceiling(mState.init.OilRecoverPeriod - waited));
			return mState.init;
		}

		/// <summary>
		/// Fuel comes back a unit each recover period, counted from when it was spent from a full
		/// tank, up to the tank's capacity; a full tank starts the count again when spent.
		/// </summary>
		void RestoreFuel()
		{
			UserInfo user = mState.user;
			int period = mState.init.OilRecoverPeriod;
			if (user.oil >= user.oilMax || period <= 0)
			{
				mState.fuelTime = DateTime.UtcNow;
				return;
			}
			int units = Math.Min(user.oilMax - user.oil, (int)((DateTime.UtcNow - mState.fuelTime).TotalSeconds / period));
			user.oil += units;
			mState.fuelTime = mState.fuelTime.AddSeconds(units * period);
		}

		/// <summary>
		/// A career race takes its unit of fuel when it starts.
		/// </summary>
		TBase StartTraining(RequestStartTraining request)
		{
			UserInfo user = mState.user;
			if (!user.unlimitedOil && user.oil < 1)
			{
				return Error(ErrorCodes.NotEnoughUserPower);
			}
			if (!user.unlimitedOil)
			{
				user.oil--;
			}
			return new ResponseStatus();
		}

		TBase BuyCar(RequestBuyCar request)
		{
			if (mState.carDeliveries.ContainsKey(request.CarID))
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			if (!Pay(request.PurchaseType, request.Price))
			{
				return Error(request.PurchaseType == PurchaseType.Gold ? ErrorCodes.NotEnoughGold : ErrorCodes.NotEnoughDollar);
			}
			CarDeliverInfo deliver = new CarDeliverInfo();
			deliver.CarId = request.CarID;
			deliver.LeftTime = mState.deliverSeconds * 1000L;
			mState.init.Garage.Delivers.CarInfo[request.CarID] = deliver;
			mState.carDeliveries[request.CarID] = DateTime.UtcNow.AddSeconds(mState.deliverSeconds);
			ResponseBuyCar answer = new ResponseBuyCar();
			answer.Gold = mState.user.gold;
			answer.Dollar = mState.user.dollar;
			answer.LeftTime = deliver.LeftTime;
			return answer;
		}

		/// <summary>
		/// The car the game names is handed over under the game's uuid; the game's flag (the
		/// finish-now button) pays what is left of its wait in gold, at the game's DeliverNowPrice.
		/// </summary>
		TBase PickupCar(RequestPickupCar request)
		{
			int carId = request.CarID;
			if (!mState.carDeliveries.ContainsKey(carId) || (!request.WatchedAD && mState.carDeliveries[carId] > DateTime.UtcNow))
			{
				return Error(ErrorCodes.PickupCarFailed);
			}
			double millisecondsLeft = (mState.carDeliveries[carId] - DateTime.UtcNow).TotalMilliseconds;
			if (millisecondsLeft > 0 && !Pay(PurchaseType.Gold, (int)Math.Ceiling(millisecondsLeft * mState.init.ServerGameData.TimeGoldRatio)))
			{
				return Error(ErrorCodes.NotEnoughGold);
			}
			mState.carDeliveries.Remove(carId);
			mState.init.Garage.Delivers.CarInfo.Remove(carId);
			mState.init.Garage.Cars.Add(NewCar(carId, request.CarUUID));
			ResponsePickupCar answer = new ResponsePickupCar();
			answer.Gold = mState.user.gold;
			return answer;
		}

		static CarInfo NewCar(int carId, string guid)
		{
			CarInfo car = new CarInfo();
			car.hardware_id = carId;
			car.guid = guid;
			car.skin_id = carId;
			car.levels = new List<byte>(new byte[7]);
			car.engineT = new List<double>(new double[5]);
			car.turboT = new List<double>(new double[5]);
			car.intakeT = new List<double>(new double[5]);
			car.gear_change = new List<double>(new double[5]);
			car.colors = new List<int>();
			car.skins = new List<short>();
			return car;
		}

		TBase UpgradeCar(RequestUpgradeCar request)
		{
			string key = request.CarUUID + request.Assembly;
			if (mState.FindCar(request.CarUUID) == null || mState.upgradeDeliveries.ContainsKey(key))
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			if (!Pay(request.PurchaseType, request.Price))
			{
				return Error(request.PurchaseType == PurchaseType.Gold ? ErrorCodes.NotEnoughGold : ErrorCodes.NotEnoughDollar);
			}
			AssemblyDeliverInfo deliver = new AssemblyDeliverInfo();
			deliver.CarUuid = request.CarUUID;
			deliver.Assembly = request.Assembly;
			deliver.Grip = request.Grip;
			deliver.AcceptTime = mState.upgradeSeconds * 1000L;
			deliver.TotalTimeSpan = deliver.AcceptTime;
			mState.init.Garage.AssemblyDelivers.Infos.Add(deliver);
			mState.upgradeDeliveries[key] = DateTime.UtcNow.AddSeconds(mState.upgradeSeconds);
			ResponseUpgradeCar answer = new ResponseUpgradeCar();
			answer.Duration = deliver;
			answer.Gold = mState.user.gold;
			answer.Dollar = mState.user.dollar;
			return answer;
		}

		/// <summary>
		/// A finished upgrade raises the part a level; paying now costs the gold the time left is
		/// worth.
		/// </summary>
		TBase PickupAssembly(RequestPickupAssembly request)
		{
			string key = request.CarUUID + request.Assembly;
			AssemblyDeliverInfo deliver = mState.init.Garage.AssemblyDelivers.Infos.Find(d => d.CarUuid + d.Assembly == key);
			if (deliver == null)
			{
				return Error(ErrorCodes.PickupAssemblyFailed);
			}
			double secondsLeft = (mState.upgradeDeliveries[key] - DateTime.UtcNow).TotalSeconds;
			if (secondsLeft > 0 && (!request.PayNow || !Pay(PurchaseType.Gold, (int)Math.Ceiling(secondsLeft * 1000 * mState.init.ServerGameData.TimeGoldRatio))))
			{
				return Error(ErrorCodes.PickupAssemblyFailed);
			}
			mState.init.Garage.AssemblyDelivers.Infos.Remove(deliver);
			mState.upgradeDeliveries.Remove(key);
			CarInfo car = mState.FindCar(request.CarUUID);
			car.levels[(int)request.Assembly]++;
			ResponsePickupAssembly answer = new ResponsePickupAssembly();
			answer.Gold = mState.user.gold;
			return answer;
		}

		TBase ChangeMainCar(RequestChangeMainCar request)
		{
			if (mState.FindCar(request.CarUUID) == null)
			{
				return Error(ErrorCodes.CarNotExists);
			}
			mState.user.mainCarGuid = request.CarUUID;
			return new ResponseStatus();
		}

		TBase ModifyPlate(RequestModifyPlate request)
		{
			CarInfo car = mState.FindCar(request.CarUUID);
			if (car == null)
			{
				return Error(ErrorCodes.CarNotExists);
			}
			if (!Pay(request.PurchaseType, request.Price))
			{
				return Error(request.PurchaseType == PurchaseType.Gold ? ErrorCodes.NotEnoughGold : ErrorCodes.NotEnoughDollar);
			}
			car.license_name = request.Plate;
			ResponseModifyPlate answer = new ResponseModifyPlate();
			answer.Gold = mState.user.gold;
			answer.Dollar = mState.user.dollar;
			return answer;
		}

		/// <summary>
		/// The car takes the colour and decal and keeps them as owned, for the gold and money the
		/// game priced; a missing car or too little of either fails the save.
		/// </summary>
		TBase DesignCar(RequestDesignCar request)
		{
			ResponseDesignCar answer = new ResponseDesignCar();
			CarInfo car = mState.FindCar(request.Uid);
			UserInfo user = mState.user;
			if (car != null && user.gold >= request.GoldCost && user.dollar >= request.DollarCost && Pay(PurchaseType.Gold, request.GoldCost) && Pay(PurchaseType.Dollar, request.DollarCost))
			{
				car.skin_color = request.ChangeValue;
				car.skin_id = request.DecalIndex;
				if (!car.colors.Contains(request.ChangeValue))
				{
					car.colors.Add(request.ChangeValue);
				}
				if (request.DecalIndex >= 0 && !car.skins.Contains(request.DecalIndex))
				{
					car.skins.Add(request.DecalIndex);
				}
				answer.Success = true;
			}
			answer.Gold = user.gold;
			answer.Dollar = user.dollar;
			return answer;
		}

		/// <summary>
		/// Gold fills the tank.
		/// </summary>
		TBase BuyFuel(RequestBuyPower request)
		{
			if (!Pay(PurchaseType.Gold, request.Price))
			{
				return Error(ErrorCodes.NotEnoughGold);
			}
			mState.user.oil = mState.user.oilMax;
			ResponseBuyPower answer = new ResponseBuyPower();
			answer.GoldCount = mState.user.gold;
			answer.FuelCount = mState.user.oil;
			return answer;
		}

		/// <summary>
		/// Today's login reward, once a day: the award of the day's slot from the game data; the
		/// seventh day gives the car the game names, or glory without one.
		/// </summary>
		TBase CollectLoginReward(RequestCollectLoginReward request)
		{
			UserInfo user = mState.user;
			ServerGameData data = mState.init.ServerGameData;
			int day = Math.Max(0, user.loginDay - 1);
			if (user.loginRewardCollected || (request.LastDay ? day < 6 : request.Day != day || day >= data.DailyAward.Count))
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			user.loginRewardCollected = true;
			ResponseCollectLoginReward answer = new ResponseCollectLoginReward();
			if (request.LastDay && request.CarGuid != null)
			{
				answer.assembly = NewCar(request.CarID, request.CarGuid);
				mState.init.Garage.Cars.Add(answer.assembly);
			}
			else if (request.LastDay)
			{
				user.glory += data.DailyAwardLastDayGlory;
			}
			else
			{
				user.gold += data.DailyAward[day].Gold;
				user.dollar += data.DailyAward[day].Cash;
			}
			answer.Glory = user.glory;
			answer.gold = user.gold;
			answer.cash = user.dollar;
			return answer;
		}

		/// <summary>
		/// A VIP package of the game data, at its own price, adds its time to the player's VIP time.
		/// </summary>
		TBase BuyVipTool(ReqPurchaseVipTool request)
		{
			VipToolInfo tool = mState.init.ServerGameData.VipToolList.Find(t => t.VipToolID == request.VipToolInfo.VipToolID);
			if (tool == null || mState.user.vipRemainSeconds <= 0)
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			if (!Pay(tool.PurchaseType, tool.PurchaseNum))
			{
				return Error(tool.PurchaseType == PurchaseType.Gold ? ErrorCodes.NotEnoughGold : ErrorCodes.NotEnoughDollar);
			}
			mState.user.vipRemainSeconds += tool.VipTime;
			RspPurchaseVipTool answer = new RspPurchaseVipTool();
			answer.silver = mState.user.gold;
			answer.bullseye = mState.user.dollar;
			answer.leftSecond = mState.user.vipRemainSeconds;
			return answer;
		}

		/// <summary>
		/// A gift package on offer is bought once, for its gold price, and its car joins the garage.
		/// </summary>
		TBase BuyGiftPackage(RequestBuyGiftPackage request)
		{
			GiftPackageBean package = mState.init.GiftPackages.packages.Find(p => p.GiftID == request.GiftID);
			if (package == null)
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			if (!Pay(PurchaseType.Gold, package.Price))
			{
				return Error(ErrorCodes.NotEnoughGold);
			}
			mState.init.GiftPackages.packages.Remove(package);
			mState.init.Garage.Cars.Add(NewCar(package.CarID, request.Guid));
			ResponseBuyGiftPackage answer = new ResponseBuyGiftPackage();
			answer.CarID = package.CarID;
			answer.GoldNum = mState.user.gold;
			answer.DollarNum = mState.user.dollar;
			return answer;
		}

		/// <summary>
		/// A completed task pays its money and diamonds once and leaves the list to the category's
		/// next task.
		/// </summary>
		TBase CollectTaskAward(ReqCollectTaskAward request)
		{
			Dictionary<int, TaskDetail> tasks;
			TaskDetail task = null;
			if (mState.init.CurrentTaskDetailMap.TryGetValue(request.TaskCategoryId, out tasks))
			{
				tasks.TryGetValue(request.TaskId, out task);
			}
			if (task == null || !task.complete)
			{
				return Error(ErrorCodes.TaskNotComplete);
			}
			tasks.Remove(request.TaskId);
			mState.user.dollar += task.taskOption.money;
			mState.user.gold += task.taskOption.diamond;
			// The category's next waiting task takes the collected one's place; the collected one,
			// started over, waits behind the others.
			List<TaskDetail> waiting;
			if (!mState.nextTasks.TryGetValue(request.TaskCategoryId, out waiting))
			{
				waiting = mState.nextTasks[request.TaskCategoryId] = new List<TaskDetail>();
			}
			task.complete = false;
			foreach (TaskVar progress in task.taskProgress)
			{
				progress.currentVolume = 0;
			}
			waiting.Add(task);
			TaskDetail next = waiting[0];
			waiting.RemoveAt(0);
			tasks[next.id] = next;
			RspCollectTaskAward answer = new RspCollectTaskAward();
			answer.getMoney = task.taskOption.money;
			answer.getDiamond = task.taskOption.diamond;
			answer.updateTask = next;
			return answer;
		}

		/// <summary>
		/// Adding a known player makes them a friend at once, and they tell the game they approved;
		/// the other operations read or change the lists.
		/// </summary>
		TBase Friend(RequestFriend request)
		{
			ResponseFriend answer = new ResponseFriend();
			FriendInfo player = mState.FindPlayer(request.UserID);
			switch (request.ServletId)
			{
			case FriendOperation.AddFriend:
				if (player == null)
				{
					return Error(ErrorCodes.InvalidOperation);
				}
				if (!mState.friends.Exists(f => f.UserID == player.UserID))
				{
					mState.friends.Add(player);
					ResponseApproveFriend approved = new ResponseApproveFriend();
					approved.FriendDetail = player;
					Push(ServiceIDs.FriendApprove, approved);
				}
				answer.friend_info = player;
				break;
			case FriendOperation.DeleteFriend:
				mState.friends.RemoveAll(f => f.UserID == request.UserID);
				break;
			case FriendOperation.QueryFriends:
				answer.Friends = mState.friends;
				break;
			case FriendOperation.QueryPending:
				answer.Friends = mState.pending;
				break;
			}
			return answer;
		}

		TBase ApproveFriend(RequestApproveFriend request)
		{
			FriendInfo pending = mState.pending.Find(p => p.UserID == request.UserID);
			if (pending == null)
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			mState.pending.Remove(pending);
			ResponseApproveFriend answer = new ResponseApproveFriend();
			if (request.Approve)
			{
				mState.friends.Add(pending);
				answer.FriendDetail = pending;
			}
			return answer;
		}

		/// <summary>
		/// Another player asks the player to be friends (a console command of the stand-in).
		/// </summary>
		public bool SendFriendRequest(int userID)
		{
			lock (mState)
			{
				FriendInfo player = mState.players.Find(p => p.UserID == userID);
				if (player == null || mState.pending.Exists(p => p.UserID == userID) || mState.friends.Exists(f => f.UserID == userID))
				{
					return false;
				}
				mState.pending.Add(player);
				RequestFriend push = new RequestFriend();
				push.ServletId = FriendOperation.AddFriend;
				push.FriendDetailWithPortrait = player;
				Push(ServiceIDs.Friend, push);
				return true;
			}
		}

		/// <summary>
		/// Another player writes to the player (a console command of the stand-in).
		/// </summary>
		public bool SendChat(int userID, string text)
		{
			lock (mState)
			{
				if (mState.FindPlayer(userID) == null)
				{
					return false;
				}
				IMMessage push = new IMMessage();
				push.MessageType = IMMessageType.CommonMessage;
				push.SourceID = userID.ToString();
				push.Message = text;
				Push(ServiceIDs.IMMessage, push);
				return true;
			}
		}

		/// <summary>
		/// Another player asks to join the player's club (a console command of the stand-in).
		/// </summary>
		public bool SendClubJoinRequest(int userID)
		{
			lock (mState)
			{
				FriendInfo player = mState.players.Find(p => p.UserID == userID);
				ResponseGuildInfo club = PlayersClub();
				if (player == null || club == null || club.UserClubMembers.Exists(m => m.UserID == userID) || club.Applicants.Exists(a => a.UserID == userID))
				{
					return false;
				}
				club.Applicants.Add(player);
				RequestJoinGuild push = new RequestJoinGuild();
				push.GuildID = club.UserGuildData.GuildID;
				push.Applicant = player;
				Push(ServiceIDs.PublishJoinGuild, push);
				return true;
			}
		}

		/// <summary>
		/// A club or race chat line goes to everyone on its topic, the player too; a private one to
		/// its receiver, who is never connected here: it is kept for them.
		/// </summary>
		TBase Chat(IMMessage message)
		{
			if (message.MessageType != IMMessageType.CommonMessage)
			{
				Push(ServiceIDs.IMMessage, message);
			}
			else
			{
				if (!mState.sentChats.ContainsKey(message.TargetID))
				{
					mState.sentChats[message.TargetID] = new List<string>();
				}
				mState.sentChats[message.TargetID].Add(message.Message);
			}
			return new ResponseStatus();
		}

		TBase DeletePrivateInform(ReqDelPrivateInform request)
		{
			if (mState.init.Inform == null || mState.init.Inform.informDic == null || !mState.init.Inform.informDic.Remove(request.Id))
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			return new RspDelPrivateInform();
		}

		/// <summary>
		/// Another player's garage: their main car, and how long until the player may praise it.
		/// </summary>
		TBase OtherGarage(RequestOtherGarage request)
		{
			FriendInfo player = mState.FindPlayer(request.UserID);
			if (player == null)
			{
				return Error(ErrorCodes.NullUserId);
			}
			ResponseOtherGarage answer = new ResponseOtherGarage();
			answer.Sprofile = NewCar(player.CarID, "car-" + player.CarID + "-" + player.UserID);
			answer.userInfo = new UserInfo();
			answer.userInfo.userId = player.UserID;
			answer.userInfo.nickname = player.Name;
			answer.userInfo.avatalType = player.AvatarID;
			answer.userInfo.level = player.Level;
			answer.userInfo.gloryLevel = player.glory_level;
			answer.userInfo.mainCarGuid = answer.Sprofile.guid;
			answer.userInfo.charm = Charm(player.UserID);
			answer.timeLeftOfPraise = PraiseSecondsLeft(player.UserID);
			return answer;
		}

		/// <summary>
		/// A praise raises the car owner's charm; each player's car can be praised once a period.
		/// </summary>
		TBase PraiseCar(ReqPraiseCar request)
		{
			if (mState.FindPlayer(request.UserID) == null || PraiseSecondsLeft(request.UserID) > 0)
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			mState.charms[request.UserID] = Charm(request.UserID) + 1;
			mState.praiseTimes[request.UserID] = DateTime.UtcNow.AddSeconds(mState.praiseSeconds);
			RspPraiseCar answer = new RspPraiseCar();
			answer.timeLeftOfPraise = mState.praiseSeconds;
			return answer;
		}

		int Charm(int userID)
		{
			int charm;
			mState.charms.TryGetValue(userID, out charm);
			return charm;
		}

		int PraiseSecondsLeft(int userID)
		{
			DateTime time;
			return mState.praiseTimes.TryGetValue(userID, out time) ? Math.Max(0, (int)Math.Ceiling((time - DateTime.UtcNow).TotalSeconds)) : 0;
		}

		// Weekly rankings end on Monday at midnight (UTC).
		static long SecondsToWeekEnd()
		{
			DateTime now = DateTime.UtcNow;
			int days = (8 - (int)now.DayOfWeek) % 7;
			return (long)(now.Date.AddDays(days == 0 ? 7 : days) - now).TotalSeconds;
		}

		/// <summary>
		/// The player and the known players, highest score first (the total or the week's).
		/// </summary>
		List<UserRankBean> PlayerRanking(Func<FriendInfo, int> score)
		{
			List<FriendInfo> players = new List<FriendInfo>(mState.players);
			players.Add(mState.Me());
			players.Sort((a, b) => score(b).CompareTo(score(a)));
			return players.ConvertAll(player =>
			{
				UserRankBean bean = new UserRankBean();
				bean.rank = players.IndexOf(player) + 1;
				bean.total = score(player);
				bean.userSortBean = player;
				return bean;
			});
		}

		int WeeklyScore(int id)
		{
			int score;
			mState.weeklyScores.TryGetValue(id, out score);
			return score;
		}

		/// <summary>
		/// The week's list, the player's total place, the awards of the week's places and last
		/// week's award while it waits.
		/// </summary>
		TBase PlayerWeeklyRank(RequestGetUserWeeklyRank request)
		{
			ResponseGetUserWeeklyRank answer = new ResponseGetUserWeeklyRank();
			answer.userList = PlayerRanking(player => WeeklyScore(player.UserID));
			answer.othersUserList = new List<UserRankBean>();
			answer.userPlace = PlayerRanking(player => player.Score).Find(bean => bean.userSortBean.UserID == mState.user.userId).rank;
			answer.remainTime = SecondsToWeekEnd();
			answer.clubSortAwards = mState.weeklyAwards;
			answer.placeaward = mState.awardPlace > 0 ? new UserSortAward() : null;
			return answer;
		}

		/// <summary>
		/// Last week's place pays its award once; giving it up drops it.
		/// </summary>
		TBase CollectPlayerAward(RequestCollectUserSortAward request)
		{
			LeagueAward award;
			if (!mState.weeklyAwards.TryGetValue(mState.awardPlace, out award))
			{
				return Error(ErrorCodes.NoAwardPossible);
			}
			mState.awardPlace = 0;
			if (request.Collect)
			{
				switch (award.awardType)
				{
				case AwardType.Gold: mState.user.gold += award.awardnum; break;
				case AwardType.Dollor: mState.user.dollar += award.awardnum; break;
				case AwardType.Glory: mState.user.glory += award.awardnum; break;
				}
			}
			return new ResponseCollectUserSortAward();
		}

		ResponseGuildInfo PlayersClub()
		{
			ResponseGuildInfo club = mState.init.GuildInfo;
			return club != null && club.UserGuildData != null ? club : null;
		}

		// The player's club when the player leads the club named.
		ResponseGuildInfo LedClub(int guildID)
		{
			ResponseGuildInfo club = PlayersClub();
			return club != null && club.UserGuildData.GuildID == guildID && club.UserClubMembers.Exists(m => m.UserID == mState.user.userId && m.is_king) ? club : null;
		}

		/// <summary>
		/// Every club, the player's among them, highest score first and ranked so.
		/// </summary>
		List<GuildInfo> ClubRanking()
		{
			List<GuildInfo> clubs = mState.clubs.ConvertAll(club => club.UserGuildData);
			if (PlayersClub() != null)
			{
				clubs.Add(PlayersClub().UserGuildData);
			}
			clubs.Sort((a, b) => b.guildScore.CompareTo(a.guildScore));
			for (int i = 0; i < clubs.Count; i++)
			{
				clubs[i].Rank = i + 1;
			}
			return clubs;
		}

		TBase ClubWeeklyRank(RequestGetGuildWeeklyRank request)
		{
			ResponseGetGuildWeeklyRank answer = new ResponseGetGuildWeeklyRank();
			// The clubs as the week scores them.
			answer.guildList = ClubRanking().ConvertAll(club =>
			{
				GuildInfo week = new GuildInfo();
				week.GuildID = club.GuildID;
				week.Name = club.Name;
				week.Level = club.Level;
				week.Count = club.Count;
				week.MaxCount = club.MaxCount;
				week.iconid = club.iconid;
				week.nationId = club.nationId;
				week.guildScore = WeeklyScore(club.GuildID);
				return week;
			});
			answer.guildList.Sort((a, b) => b.guildScore.CompareTo(a.guildScore));
			for (int i = 0; i < answer.guildList.Count; i++)
			{
				answer.guildList[i].Rank = i + 1;
			}
			answer.othersGuildList = new List<GuildInfo>();
			answer.remainTime = SecondsToWeekEnd();
			answer.clubSortAwards = new Dictionary<int, LeagueAward>();
			answer.placeaward = mState.clubAward;
			return answer;
		}

		/// <summary>
		/// The club's weekly award pays its reward once; giving it up drops it.
		/// </summary>
		TBase CollectClubAward(RequestCollectGuildAward request)
		{
			SimpleGuildInfo place = mState.clubAward == null ? null : mState.clubAward.mysurelist;
			if (place == null)
			{
				return Error(ErrorCodes.NoAwardPossible);
			}
			mState.clubAward = null;
			if (request.Collect)
			{
				switch (place.reward_type)
				{
				case AwardType.Gold: mState.user.gold += place.reward_num; break;
				case AwardType.Dollor: mState.user.dollar += place.reward_num; break;
				case AwardType.Glory: mState.user.glory += place.reward_num; break;
				}
			}
			return new ResponseCollectGuildAward();
		}

		// The player becomes a member of the club, its leader when king.
		void EnterClub(ResponseGuildInfo club, bool king)
		{
			FriendInfo me = mState.Me();
			me.is_king = king;
			club.UserClubMembers.Add(me);
			club.UserGuildData.Count = club.UserClubMembers.Count;
			mState.clubs.Remove(club);
			mState.init.GuildInfo = club;
		}

		/// <summary>
		/// A new club costs the gold the game data sets, and the player leads it.
		/// </summary>
		TBase CreateClub(RequestCreateGuild request)
		{
			if (PlayersClub() != null)
			{
				return Error(ErrorCodes.AlreadyInGuild);
			}
			if (!Pay(PurchaseType.Gold, mState.init.ServerGameData.CreateGuildCost))
			{
				return Error(ErrorCodes.NotEnoughGold);
			}
			ResponseGuildInfo club = new ResponseGuildInfo();
			club.UserGuildData = new GuildInfo();
			club.UserGuildData.GuildID = 1 + mState.clubs.ConvertAll(c => c.UserGuildData.GuildID).DefaultIfEmpty(500).Max();
			club.UserGuildData.Name = request.Name;
			club.UserGuildData.iconid = request.IconID;
			club.UserGuildData.Level = 1;
			club.UserGuildData.MaxCount = 20;
			club.UserClubMembers = new List<FriendInfo>();
			club.Applicants = new List<FriendInfo>();
			EnterClub(club, true);
			return club;
		}

		/// <summary>
		/// An open club takes the player at once; a locked one keeps the request for its leader.
		/// The player needs the club's glory level and room in it.
		/// </summary>
		TBase JoinClub(RequestJoinGuild request)
		{
			if (PlayersClub() != null)
			{
				return Error(ErrorCodes.AlreadyInGuild);
			}
			ResponseGuildInfo club = mState.clubs.Find(c => c.UserGuildData.GuildID == request.GuildID);
			if (club == null)
			{
				return Error(ErrorCodes.GuildNotExists);
			}
			if (club.UserClubMembers.Count >= club.UserGuildData.MaxCount)
			{
				return Error(ErrorCodes.GuildFull);
			}
			if (mState.user.gloryLevel < club.GloryID)
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			ResponseJoinGuild answer = new ResponseJoinGuild();
			if (club.IsLocked)
			{
				club.Applicants.RemoveAll(a => a.UserID == mState.user.userId);
				club.Applicants.Add(mState.Me());
				return answer;
			}
			EnterClub(club, false);
			answer.GuildInfo = club;
			return answer;
		}

		TBase PermitJoinClub(RequestPermitJoinGuild request)
		{
			ResponseGuildInfo club = LedClub(request.GuildID);
			if (club == null)
			{
				return Error(ErrorCodes.NotGuildManager);
			}
			FriendInfo applicant = club.Applicants.Find(a => a.UserID == request.UserID);
			if (applicant == null)
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			club.Applicants.Remove(applicant);
			if (request.Permit)
			{
				club.UserClubMembers.Add(applicant);
				club.UserGuildData.Count = club.UserClubMembers.Count;
			}
			return new ResponseStatus();
		}

		/// <summary>
		/// A member leaves the player's club: the player, or one the leader puts out.
		/// </summary>
		TBase QuitClub(RequestQuitGuild request)
		{
			ResponseGuildInfo club = PlayersClub();
			if (club == null || club.UserGuildData.GuildID != request.GuildID)
			{
				return Error(ErrorCodes.NotInGuild);
			}
			if (request.UserID != mState.user.userId && LedClub(request.GuildID) == null)
			{
				return Error(ErrorCodes.NotGuildManager);
			}
			club.UserClubMembers.RemoveAll(m => m.UserID == request.UserID);
			club.UserGuildData.Count = club.UserClubMembers.Count;
			if (request.UserID == mState.user.userId)
			{
				mState.clubs.Add(club);
				mState.init.GuildInfo = null;
			}
			return new ResponseStatus();
		}

		TBase ConfigClub(RequestConfigGuild request)
		{
			ResponseGuildInfo club = LedClub(request.GuildID);
			if (club == null)
			{
				return Error(ErrorCodes.NotGuildManager);
			}
			club.UserGuildData.Describe = request.Describe;
			club.UserGuildData.iconid = request.IconID;
			club.IsLocked = request.IsLocked;
			club.GloryID = request.GloryID;
			return new ResponseStatus();
		}

		/// <summary>
		/// Billing answers unpaid: no purchase is ever verified.
		/// </summary>
		TBase VerifyPurchase(RequestVerifyIAP request)
		{
			ResponseVerifyIAP answer = new ResponseVerifyIAP();
			answer.forPlayer = new List<VerifyResult>();
			answer.forFriend = new List<VerifyResult>();
			foreach (VerifyPara para in request.paras)
			{
				VerifyResult result = new VerifyResult();
				result.result = IAPResult.Invalid;
				answer.forPlayer.Add(result);
			}
			return answer;
		}

		TBase CustomProperty(ReqCustomProperty request)
		{
			if (request.action == CustomAction.PUT)
			{
				mState.properties[request.key] = request.value;
			}
			// A key never stored is answered without a value.
			List<byte> value;
			RspCustomProperty answer = new RspCustomProperty();
			if (mState.properties.TryGetValue(request.key, out value))
			{
				answer.value = value;
			}
			return answer;
		}

		/// <summary>
		/// A race costs a unit of fuel; a win pays the race award, a loss a third of it.
		/// </summary>
		TBase SubmitRandomRace(ReqSubmitRandomRace request)
		{
			UserInfo user = mState.user;
			if (!user.unlimitedOil && user.oil > 0)
			{
				user.oil--;
			}
			int award = request.IsWin ? mState.raceAward : mState.raceAward / 3;
			user.dollar += award;
			RspSubmitRandomRace answer = new RspSubmitRandomRace();
			answer.PvpAward = new PVPAward();
			answer.PvpAward.winCoin = award;
			answer.LvUpResult = new LvUpResult();
			answer.LvUpResult.energy = user.oil;
			answer.LvUpResult.oldGloryGrade = user.gloryLevel;
			if (request.NextRandomAI != null)
			{
				answer.NewRandomInfo = RandomRace(request.NextRandomAI);
			}
			return answer;
		}

		/// <summary>
		/// The next random race is against the car the game drew, driven by the known players in
		/// turn.
		/// </summary>
		RspInitRandomRace RandomRace(RandomAIData opponent)
		{
			FriendInfo driver = mState.players[mRandomRaces++ % mState.players.Count];
			RspInitRandomRace answer = new RspInitRandomRace();
			answer.RandomAI = opponent;
			answer.SelfRandomInfo = new RandomNPC();
			answer.SelfRandomInfo.GameAvatarID = driver.Name;
			answer.SelfRandomInfo.Level = driver.Level;
			return answer;
		}

		/// <summary>
		/// A passed training race pays its gold award in money and leads to the next race, each
		/// fourth one to the next level; a failed one is raced again. Its fuel was taken at its start.
		/// </summary>
		TBase Training(RequestTraining request)
		{
			UserInfo user = mState.user;
			TrainingLevel level = mState.init.Training;
			PVPAward award = new PVPAward();
			LvUpResult lvUp = new LvUpResult();
			lvUp.energy = user.oil;
			if (request.TrainingOperator == TrainingOperator.Pass)
			{
				award.PlayerGold = level.Race.GoldAward;
				user.dollar += level.Race.GoldAward;
				level.Race.LvRace++;
				if (level.Race.LvRace % 4 == 0)
				{
					level.TrainingNPC.LvOrder++;
					ResponseNextTrainignLevel nextLevel = new ResponseNextTrainignLevel();
					nextLevel.NextLevel = level;
					nextLevel.Award = award;
					nextLevel.LvUp = lvUp;
					return nextLevel;
				}
			}
			ResponseNextTrainingRace nextRace = new ResponseNextTrainingRace();
			nextRace.NextTrainignJoin = level.Race;
			nextRace.Award = award;
			nextRace.LvUp = lvUp;
			return nextRace;
		}

		/// <summary>
		/// The player takes the first seat of a sixteen-seat match and the known players the others;
		/// asking with the open match's id goes back into it. Every change of the match is pushed
		/// to the game.
		/// </summary>
		TBase JoinElimination(RequestJoinRacing request)
		{
			RacingInfo league = mState.leagues.Find(l => l.RacingInfoID == request.RacingInfoID);
			if (league == null || league.Type == RacingType.DailyLadder || mState.FindCar(request.CarUUID) == null)
			{
				return Error(ErrorCodes.RaceUnavailable);
			}
			if (mElimination == null || mElimination.topicId != request.RacingUUID)
			{
				mElimination = new EliminationRacingDetail();
				mElimination.topicId = "elimination-" + league.RacingInfoID + "-" + request.Level + "-" + DateTime.UtcNow.Ticks;
				mElimination.levelId = request.RacingInfoID;
				mElimination.deletion_state = 1;
				mElimination.users = new Dictionary<byte, EliminationRacingUser>();
				mElimination.race_16 = new List<EliminationRacingMatcher>();
				mElimination.race_8 = new List<EliminationRacingMatcher>();
				mElimination.race_4 = new List<EliminationRacingMatcher>();
				mElimination.race_2 = new List<EliminationRacingMatcher>();
				mEliminationTier = request.Level;
				List<FriendInfo> seats = new List<FriendInfo>(mState.players);
				seats.Insert(0, mState.Me());
				List<byte> first = new List<byte>();
				for (byte seat = 0; seat < 16 && seat < seats.Count; seat++)
				{
					EliminationRacingUser user = new EliminationRacingUser();
					user.PlayerID = seats[seat].UserID;
					user.UserName = seats[seat].Name;
					user.UserLevel = seats[seat].Level;
					user.Model = seats[seat].AvatarID;
					mElimination.users[seat] = user;
					first.Add(seat);
				}
				mElimination.race_16.AddRange(NextRound(first));
				RacingTierDetail tier = new RacingTierDetail();
				tier.RaceUUID = mElimination.topicId;
				tier.Status = RaceStatus.Waiting;
				league.TMap[request.Level] = tier;
			}
			ResponseJoinElimination answer = new ResponseJoinElimination();
			answer.RacingDetail = mElimination;
			return answer;
		}

		List<List<EliminationRacingMatcher>> EliminationRounds()
		{
			return new List<List<EliminationRacingMatcher>> { mElimination.race_16, mElimination.race_8, mElimination.race_4, mElimination.race_2 };
		}

		/// <summary>
		/// The matches of a round, seats paired in order; the known players run theirs at once, at
		/// their recorded times.
		/// </summary>
		List<EliminationRacingMatcher> NextRound(List<byte> seats)
		{
			List<EliminationRacingMatcher> matches = new List<EliminationRacingMatcher>();
			for (int i = 0; i + 1 < seats.Count; i += 2)
			{
				EliminationRacingMatcher match = new EliminationRacingMatcher();
				match.seat_A = seats[i];
				match.seat_B = seats[i + 1];
				match.raceId_A = RecordedRace(seats[i]);
				match.status_A = match.raceId_A == null ? MathResult.UNKNOWN : MathResult.SUBMITTED;
				match.raceId_B = RecordedRace(seats[i + 1]);
				match.status_B = match.raceId_B == null ? MathResult.UNKNOWN : MathResult.SUBMITTED;
				matches.Add(match);
			}
			return matches;
		}

		// The replay id of a known player's race (null for the player's own seat).
		string RecordedRace(byte seat)
		{
			FriendInfo player = mState.FindPlayer(mElimination.users[seat].PlayerID);
			int time;
			if (player == null || !mState.raceTimes.TryGetValue(player.UserID, out time))
			{
				return null;
			}
			CarReplayData replay = RecordedReplay((short)player.CarID, time);
			mReplays[replay.Uuid] = replay;
			return replay.Uuid;
		}

		// A player who never sent a replay runs their car at its recorded time.
		static CarReplayData RecordedReplay(short carID, int time)
		{
			CarReplayData replay = new CarReplayData();
			replay.Uuid = Guid.NewGuid().ToString();
			replay.CarID = carID;
			replay.modelId = carID;
			replay.Level = new List<byte>(new byte[7]);
			replay.Operators = new List<CarOperator>();
			replay.WholeTime = time;
			return replay;
		}

		/// <summary>
		/// The player's race, sent before as a replay, joins their match.
		/// </summary>
		TBase SubmitElimination(RequestSubmitEliminationResult request)
		{
			if (mElimination == null || mElimination.topicId != request.RacingUuid)
			{
				return Error(ErrorCodes.NotInEliminationRace);
			}
			if (request.ReplayId == null || !mReplays.ContainsKey(request.ReplayId))
			{
				return Error(ErrorCodes.FailUploadReplay);
			}
			List<List<EliminationRacingMatcher>> rounds = EliminationRounds();
			int round = mElimination.deletion_state - 1;
			EliminationRacingMatcher match = round < rounds.Count ? rounds[round].Find(m => m.seat_A == 0 || m.seat_B == 0) : null;
			if (match == null || (match.seat_A == 0 ? match.raceId_A : match.raceId_B) != null)
			{
				return Error(ErrorCodes.InvalidOperation);
			}
			if (match.seat_A == 0)
			{
				match.raceId_A = request.ReplayId;
				match.status_A = MathResult.SUBMITTED;
			}
			else
			{
				match.raceId_B = request.ReplayId;
				match.status_B = MathResult.SUBMITTED;
			}
			// The round closes a moment after its last race is in.
			mEliminationClose = new Timer(state =>
			{
				lock (mState)
				{
					DecideEliminationRounds();
				}
				if (sendPushes != null)
				{
					sendPushes();
				}
			}, null, 1000, Timeout.Infinite);
			ResponseSubmitEliminationResult answer = new ResponseSubmitEliminationResult();
			answer.CurrentGold = mState.user.gold;
			answer.CurrentDollar = mState.user.dollar;
			answer.LV = mState.user.level;
			return answer;
		}

		/// <summary>
		/// Each round whose races are all in is decided by the faster times, and its winners meet
		/// in the next round, until the player's next race is awaited or the final is decided.
		/// </summary>
		void DecideEliminationRounds()
		{
			if (mElimination == null)
			{
				return;
			}
			List<List<EliminationRacingMatcher>> rounds = EliminationRounds();
			int round = mElimination.deletion_state - 1;
			while (round < rounds.Count && rounds[round].TrueForAll(m => m.raceId_A != null && m.raceId_B != null))
			{
				List<byte> winners = new List<byte>();
				foreach (EliminationRacingMatcher decided in rounds[round])
				{
					bool winA = mReplays[decided.raceId_A].WholeTime <= mReplays[decided.raceId_B].WholeTime;
					decided.status_A = winA ? MathResult.WIN : MathResult.LOST;
					decided.status_B = winA ? MathResult.LOST : MathResult.WIN;
					winners.Add(winA ? decided.seat_A : decided.seat_B);
				}
				round++;
				mElimination.deletion_state = round + 1;
				if (round < rounds.Count)
				{
					rounds[round].AddRange(NextRound(winners));
				}
			}
			Push(ServiceIDs.PublishResult, mElimination);
			foreach (EliminationRacingMatcher match in round < rounds.Count ? rounds[round] : new List<EliminationRacingMatcher>())
			{
				PublishRace(match.seat_A, match.raceId_A, round + 1);
				PublishRace(match.seat_B, match.raceId_B, round + 1);
			}
		}

		// The game is told of another player's race in the round.
		void PublishRace(byte seat, string raceId, int round)
		{
			if (seat != 0 && raceId != null)
			{
				PublishSubmitEliminationResult push = new PublishSubmitEliminationResult();
				push.topicId = mElimination.topicId;
				push.round = (byte)round;
				push.seat = seat;
				push.raceId = raceId;
				Push(ServiceIDs.PublishSubmitEliminationResult, push);
			}
		}

		/// <summary>
		/// Once the final is decided, the player's place pays its award once: 1 the winner, 2 the
		/// other finalist, 3 the semi-finalists.
		/// </summary>
		TBase CollectEliminationAward(RequestCollectRacingAward request)
		{
			if (mElimination.deletion_state < 5)
			{
				return Error(ErrorCodes.EliminationNotFinished);
			}
			int rank = 0;
			List<List<EliminationRacingMatcher>> rounds = EliminationRounds();
			for (int round = 2; round < rounds.Count && rank == 0; round++)
			{
				EliminationRacingMatcher match = rounds[round].Find(m => m.seat_A == 0 || m.seat_B == 0);
				MathResult result = match == null ? MathResult.UNKNOWN : match.seat_A == 0 ? match.status_A : match.status_B;
				rank = result == MathResult.LOST ? 5 - round : round == 3 && result == MathResult.WIN ? 1 : 0;
			}
			if (rank == 0)
			{
				return Error(ErrorCodes.NoAwardPossible);
			}
			RacingInfo league = mState.leagues.Find(l => l.RacingInfoID == mElimination.levelId);
			Award award = LeagueAward(league, mEliminationTier, rank);
			UserInfo user = mState.user;
			user.dollar += award.Cash;
			user.gold += award.Gold;
			user.glory += award.Glory;
			league.TMap.Remove(mEliminationTier);
			ResponseCollectRacingAward answer = new ResponseCollectRacingAward();
			answer.RacingUuid = mElimination.topicId;
			answer.Rank = rank;
			answer.Award = award;
			answer.Glory = user.glory;
			answer.CurrentGold = user.gold;
			answer.CurrentDollar = user.dollar;
			answer.m_heart = user.oil;
			mElimination = null;
			return answer;
		}

		/// <summary>
		/// The leagues, each tier showing the race the player is in with the seconds it has left.
		/// </summary>
		TBase RacingInfo(RequestRacingInfo request)
		{
			foreach (RacingInfo league in mState.leagues)
			{
				foreach (RacingTierDetail tier in league.TMap.Values)
				{
					tier.RemainSeconds = tier.RaceUUID == mRankGroup ? (int)Math.Max(0, (mRankEnd - DateTime.UtcNow).TotalSeconds) : tier.RemainSeconds;
					tier.Rank = tier.RaceUUID == mRankGroup ? MyRank() : tier.Rank;
				}
			}
			ResponseRacingInfo answer = new ResponseRacingInfo();
			answer.RacingInfos = mState.leagues;
			return answer;
		}

		/// <summary>
		/// Joining a daily rank league opens a group of the known players with their times for a
		/// round; asking with the open group's id goes back into it.
		/// </summary>
		TBase JoinRank(ReqJoinRank request)
		{
			RacingInfo league = mState.leagues.Find(l => l.RacingInfoID == request.RacingInfoID);
			if (league == null || league.Type != RacingType.DailyLadder || mState.FindCar(request.CarUUID) == null)
			{
				return Error(ErrorCodes.RaceUnavailable);
			}
			if (mRankGroup == null || mRankGroup != request.RacingUUID)
			{
				mRankLeague = league;
				mRankTier = request.Level;
				mRankGroup = "rank-" + league.RacingInfoID + "-" + request.Level + "-" + DateTime.UtcNow.Ticks;
				mRankEnd = DateTime.UtcNow.AddSeconds(league.SecondsPerRound);
				mRankList = new List<RankBean>();
				foreach (FriendInfo player in mState.players)
				{
					int time;
					if (mState.rankTimes.TryGetValue(player.UserID, out time))
					{
						mRankList.Add(RankEntry(player.UserID, player.Name, player.AvatarID, player.Level, player.CarID, time, null));
					}
				}
				mRankList.Sort((a, b) => a.WholeTime.CompareTo(b.WholeTime));
				RacingTierDetail tier = new RacingTierDetail();
				tier.RaceUUID = mRankGroup;
				tier.Status = RaceStatus.Waiting;
				league.TMap[request.Level] = tier;
			}
			mRankCar = request.CarUUID;
			RspJoinRank answer = new RspJoinRank();
			answer.m_generateNum = mRankList.Count + (MyRank() > 0 ? 0 : 1);
			answer.m_award = RankAward();
			answer.m_groupInfoResp = new RankGroupInfo();
			answer.m_groupInfoResp.m_groupId = mRankGroup;
			answer.m_groupInfoResp.m_endTimeRemaingSec = (int)Math.Max(0, (mRankEnd - DateTime.UtcNow).TotalSeconds);
			return answer;
		}

		static RankBean RankEntry(int userID, string name, byte avatarID, int level, int carID, int time, string replayID)
		{
			RankBean entry = new RankBean();
			entry.UserID = userID;
			entry.Name = name;
			entry.AvatarID = avatarID;
			entry.Level = level;
			entry.CarID = (short)carID;
			entry.WholeTime = time;
			entry.ReplayID = replayID;
			return entry;
		}

		// The player's place in the group, from 1; -1 before a first time.
		int MyRank()
		{
			int index = mRankList == null ? -1 : mRankList.FindIndex(entry => entry.UserID == mState.user.userId);
			return index < 0 ? -1 : index + 1;
		}

		// What the player's place pays when the round ends, in the league's currency and glory.
		Award RankAward()
		{
			return LeagueAward(mRankLeague, mRankTier, MyRank());
		}

		static Award LeagueAward(RacingInfo league, byte tier, int rank)
		{
			Award award = new Award();
			Dictionary<int, int> table;
			int value;
			if (league.RankAward.TryGetValue(tier, out table) && table.TryGetValue(rank, out value))
			{
				award.Cash = league.AwardType == AwardType.Gold ? 0 : value;
				award.Gold = league.AwardType == AwardType.Gold ? value : 0;
			}
			if (league.GloryAward.TryGetValue(tier, out table) && table.TryGetValue(rank, out value))
			{
				award.Glory = value;
			}
			return award;
		}

		/// <summary>
		/// Ranks from First to Last, both counted from 1.
		/// </summary>
		TBase RankList(ReqRankList request)
		{
			if (mRankGroup == null || request.RacingUUID != mRankGroup)
			{
				return Error(ErrorCodes.NotInRankRace);
			}
			int first = Math.Max(1, request.First);
			int last = Math.Min(mRankList.Count, request.Last);
			RspRankList answer = new RspRankList();
			answer.m_rankList = last >= first ? mRankList.GetRange(first - 1, last - first + 1) : new List<RankBean>();
			answer.m_myRank = MyRank();
			return answer;
		}

		/// <summary>
		/// A rank race costs the league's fuel and the props taken, and is run against the replay of
		/// the player just above the player (the last one before a first time).
		/// </summary>
		TBase StartRank(ReqStartRank request)
		{
			if (mRankGroup == null || request.RacingUUID != mRankGroup)
			{
				return Error(ErrorCodes.NotInRankRace);
			}
			if (DateTime.UtcNow >= mRankEnd)
			{
				return Error(ErrorCodes.RankTimeout);
			}
			UserInfo user = mState.user;
			if (!user.unlimitedOil && user.oil < mRankLeague.BodyExpense)
			{
				return Error(ErrorCodes.NotEnoughUserPower);
			}
			int gold = 0;
			int dollar = 0;
			foreach (ToolType tool in request.Tools == null ? new List<ToolType>() : new List<ToolType>(request.Tools))
			{
				ToolInfo info = mState.init.ServerGameData.ToolList.Find(t => t.m_toolType == tool);
				gold += info != null && info.purchaseType == PurchaseType.Gold ? info.price : 0;
				dollar += info != null && info.purchaseType == PurchaseType.Dollar ? info.price : 0;
			}
			if (user.gold < gold || user.dollar < dollar)
			{
				return Error(user.gold < gold ? ErrorCodes.NotEnoughGold : ErrorCodes.NotEnoughDollar);
			}
			List<RankBean> others = mRankList.FindAll(entry => entry.UserID != user.userId);
			if (others.Count == 0)
			{
				return Error(ErrorCodes.RaceUnavailable);
			}
			Pay(PurchaseType.Gold, gold);
			Pay(PurchaseType.Dollar, dollar);
			if (!user.unlimitedOil)
			{
				user.oil -= mRankLeague.BodyExpense;
			}
			int rank = MyRank();
			RankBean opponent = others[rank < 0 ? others.Count - 1 : Math.Max(0, rank - 2)];
			CarReplayData replay;
			if (opponent.ReplayID == null || !mReplays.TryGetValue(opponent.ReplayID, out replay))
			{
				replay = RecordedReplay(opponent.CarID, opponent.WholeTime);
			}
			RspStartRank answer = new RspStartRank();
			answer.m_oppentId = opponent.UserID;
			answer.m_nickName = opponent.Name;
			answer.m_avatarId = opponent.AvatarID;
			answer.m_heart = user.oil;
			answer.m_losserCar = mState.FindCar(mRankCar);
			answer.m_firstCar = replay;
			mRankOpponentTime = replay.WholeTime;
			return answer;
		}

		/// <summary>
		/// A better time than the player's best takes its place in the group; the player's place
		/// is its ladder standing.
		/// </summary>
		TBase SubmitRank(ReqSubmitRankResult request)
		{
			if (mRankGroup == null || request.RacingUUID != mRankGroup)
			{
				return Error(ErrorCodes.NotInRankRace);
			}
			if (DateTime.UtcNow >= mRankEnd)
			{
				return Error(ErrorCodes.RankTimeout);
			}
			UserInfo user = mState.user;
			CarReplayData replay = request.Replay;
			mReplays[replay.Uuid] = replay;
			RankBean mine = mRankList.Find(entry => entry.UserID == user.userId);
			if (mine == null)
			{
				mRankList.Add(RankEntry(user.userId, user.nickname, user.avatalType, user.level, replay.CarID, replay.WholeTime, replay.Uuid));
			}
			else if (replay.WholeTime < mine.WholeTime)
			{
				mine.WholeTime = replay.WholeTime;
				mine.ReplayID = replay.Uuid;
			}
			mRankList.Sort((a, b) => a.WholeTime.CompareTo(b.WholeTime));
			// The race against the opponent's replay pays as a random race does, in money and
			// experience.
			bool won = replay.WholeTime < mRankOpponentTime;
			RspSubmitRankResult answer = new RspSubmitRankResult();
			answer.RankingAward = new PVPAward();
			answer.RankingAward.SelfCreditAward = won ? mState.raceAward : mState.raceAward / 3;
			answer.RankingAward.SelfExpAward = won ? mState.raceExp : mState.raceExp / 3;
			user.dollar += answer.RankingAward.SelfCreditAward;
			user.exp += answer.RankingAward.SelfExpAward;
			answer.LvUp = new LvUpResult();
			answer.LvUp.LadderInfo = MyRank();
			answer.LvUp.energy = user.oil;
			return answer;
		}

		/// <summary>
		/// Once the round is over, the player's place pays its award once.
		/// </summary>
		TBase CollectRankAward(RequestCollectRacingAward request)
		{
			if (DateTime.UtcNow < mRankEnd)
			{
				return Error(ErrorCodes.RankNotFinished);
			}
			UserInfo user = mState.user;
			Award award = RankAward();
			user.dollar += award.Cash;
			user.gold += award.Gold;
			user.glory += award.Glory;
			mRankLeague.TMap.Remove(mRankTier);
			ResponseCollectRacingAward answer = new ResponseCollectRacingAward();
			answer.RacingUuid = mRankGroup;
			answer.Rank = MyRank();
			answer.Award = award;
			answer.Glory = user.glory;
			answer.CurrentGold = user.gold;
			answer.CurrentDollar = user.dollar;
			answer.m_car = mState.FindCar(mRankCar);
			answer.m_heart = user.oil;
			mRankGroup = null;
			return answer;
		}

		/// <summary>
		/// The daily rank round ends now (a console command of the stand-in); the game is told with
		/// the player's award.
		/// </summary>
		public bool EndRank()
		{
			lock (mState)
			{
				if (mRankGroup == null)
				{
					return false;
				}
				mRankEnd = DateTime.UtcNow;
				PublishRankEnd push = new PublishRankEnd();
				push.Rank = mRankGroup;
				push.MvpAccount = RankAward();
				Push(ServiceIDs.PublishRankEnd, push);
				return true;
			}
		}

		/// <summary>
		/// A knockout race costs the league's fuel and the props taken; the answer carries the
		/// money left.
		/// </summary>
		TBase StartElimination(ReqStartElimination request)
		{
			if (mElimination == null || mElimination.topicId != request.RacingUUID)
			{
				return Error(ErrorCodes.NotInEliminationRace);
			}
			RacingInfo league = mState.leagues.Find(l => l.RacingInfoID == mElimination.levelId);
			int fuel = league == null ? 1 : league.BodyExpense;
			UserInfo user = mState.user;
			if (!user.unlimitedOil && user.oil < fuel)
			{
				return Error(ErrorCodes.NotEnoughUserPower);
			}
			foreach (ToolType tool in request.Tools == null ? new List<ToolType>() : new List<ToolType>(request.Tools))
			{
				ToolInfo info = mState.init.ServerGameData.ToolList.Find(t => t.m_toolType == tool);
				if (info != null && !Pay(info.purchaseType, info.price))
				{
					return Error(info.purchaseType == PurchaseType.Gold ? ErrorCodes.NotEnoughGold : ErrorCodes.NotEnoughDollar);
				}
			}
			if (!user.unlimitedOil)
			{
				user.oil -= fuel;
			}
			RspStartElimination answer = new RspStartElimination();
			answer.UserId = user.userId;
			answer.RacingUUID = mElimination.topicId;
			answer.CurrentGold = user.gold;
			answer.CurrentDollar = user.dollar;
			return answer;
		}

		/// <summary>
		/// A replay the game sent is kept under its id for anyone who asks for it.
		/// </summary>
		TBase SubmitReplay(CarReplayData replay)
		{
			if (string.IsNullOrEmpty(replay.Uuid))
			{
				return Error(ErrorCodes.FailUploadReplay);
			}
			mReplays[replay.Uuid] = replay;
			return new ResponseStatus();
		}

		TBase Replay(RequestReplay request)
		{
			CarReplayData replay;
			if (request.RaceId == null || !mReplays.TryGetValue(request.RaceId, out replay))
			{
				return Error(ErrorCodes.QueryReplayFailed);
			}
			return replay;
		}

		/// <summary>
		/// A known player challenges the player (a console command of the stand-in): the game is
		/// told of the challenge and of its detail, which runs for a day.
		/// </summary>
		public bool SendChallenge(int userID)
		{
			lock (mState)
			{
				FriendInfo player = mState.FindPlayer(userID);
				if (player == null)
				{
					return false;
				}
				SimpleChallegeBean challenge = new SimpleChallegeBean();
				challenge.UserId = player.UserID;
				challenge.UserName = player.Name;
				challenge.Level = player.Level;
				challenge.Lifetime = 86400;
				Push(ServiceIDs.PublishNewChallenge, challenge);
				ChallengeDetail detail = new ChallengeDetail();
				detail.Uuid = "challenge-" + userID + "-" + DateTime.UtcNow.Ticks;
				detail.User1 = new ChallengeUser();
				detail.User1.UserId = player.UserID;
				detail.User1.Name = player.Name;
				detail.User2 = new ChallengeUser();
				detail.User2.UserId = mState.user.userId;
				detail.User2.Name = mState.user.nickname;
				detail.SecondRemain = challenge.Lifetime;
				Push(ServiceIDs.PublishChallengeResult, detail);
				return true;
			}
		}
	}
}
