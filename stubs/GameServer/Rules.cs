// Stand-in for the game's server: how each request the game sends is answered from the player's state, and what it changes.
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.JallaBex.Service;
using Lantevan.Jallabex.Protocol.Error;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.RaceRandom;
using Lantevan.Jallabex.Protocol.RaceTraining;
using Lantevan.jallabex.protocol.Logon;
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
		EliminationRacingDetail mElimination;
		int mRandomRaces;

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
			Rule<RequestBuyPower>(BuyFuel);
			Rule<ReqQueryTask>(request => { RspQueryTask answer = new RspQueryTask(); answer.taskDetails = mState.init.CurrentTaskDetailMap; return answer; });
			Rule<ReqCollectTaskAward>(CollectTaskAward);
			Rule<RequestFriend>(Friend);
			Rule<RequestApproveFriend>(ApproveFriend);
			Rule<RequestQueryUser>(request => { ResponseFriend answer = new ResponseFriend(); answer.friend_info = mState.FindPlayer(request.UserID); return answer; });
			Rule<IMMessage>(Chat);
			Rule<ReqRefreshOpps>(request => { RspRefreshOpps answer = new RspRefreshOpps(); answer.opps = mState.players; return answer; });
			Rule<RequestVerifyIAP>(VerifyPurchase);
			Rule<ReqCustomProperty>(CustomProperty);
			Rule<RequestUpdateName>(request => { mState.user.nickname = request.Name; return new ResponseStatus(); });
			Rule<RefreshIAPItems>(request => { RspRefreshIAPItems answer = new RspRefreshIAPItems(); answer.iapItems = mState.iapItems; return answer; });
			Rule<ReqInitRandomRace>(request => RandomRace(request.RandomAI));
			Rule<ReqSubmitRandomRace>(SubmitRandomRace);
			Rule<RequestTraining>(Training);
			Rule<RequestJoinRacing>(JoinElimination);
			Rule<RequestSubmitEliminationResult>(SubmitElimination);
		}

		void Rule<T>(Func<T, TBase> rule) where T : TBase
		{
			mRules[typeof(T)] = request => rule((T)request);
		}

		public TBase Answer(TBase request)
		{
			lock (mState)
			{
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
			if (type == typeof(ReqRSToken))
			{
				return new RspToken();
			}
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
			answer.loginInfo = new BindDetail();
			return answer;
		}

		ResponseInit Init()
		{
			mState.RefreshTimes();
			return mState.init;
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
		/// The car whose delivery ends first becomes the car the game named; watching an ad takes
		/// what is left of the wait.
		/// </summary>
		TBase PickupCar(RequestPickupCar request)
		{
			int carId = -1;
			foreach (KeyValuePair<int, DateTime> deliver in mState.carDeliveries)
			{
				if (carId < 0 || deliver.Value < mState.carDeliveries[carId])
				{
					carId = deliver.Key;
				}
			}
			if (carId < 0 || (!request.WatchedAD && mState.carDeliveries[carId] > DateTime.UtcNow))
			{
				return Error(ErrorCodes.PickupCarFailed);
			}
			mState.carDeliveries.Remove(carId);
			mState.init.Garage.Delivers.CarInfo.Remove(carId);
			mState.init.Garage.Cars.Add(NewCar(carId, request.CarUUID));
			return new ResponsePickupCar();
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
		/// A completed task pays its money and diamonds once and leaves the list.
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
			RspCollectTaskAward answer = new RspCollectTaskAward();
			answer.getMoney = task.taskOption.money;
			answer.getDiamond = task.taskOption.diamond;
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
		/// A club or race chat line goes to everyone on its topic, the player too; a private one to
		/// its receiver, who is never connected here.
		/// </summary>
		TBase Chat(IMMessage message)
		{
			if (message.MessageType != IMMessageType.CommonMessage)
			{
				Push(ServiceIDs.IMMessage, message);
			}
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
			answer.SelfRandomInfo.GameAvatarID = driver.AvatarID.ToString();
			answer.SelfRandomInfo.Level = driver.Level;
			return answer;
		}

		/// <summary>
		/// A passed training race pays its gold award in money and leads to the next race, each
		/// fourth one to the next level; a failed one is raced again. Either costs its fuel.
		/// </summary>
		TBase Training(RequestTraining request)
		{
			UserInfo user = mState.user;
			TrainingLevel level = mState.init.Training;
			user.oil = Math.Max(0, user.oil - request.FuelCost);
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
		/// The player takes the first seat of a match against the known players; every change of the
		/// match is pushed to the game.
		/// </summary>
		TBase JoinElimination(RequestJoinRacing request)
		{
			mElimination = new EliminationRacingDetail();
			mElimination.topicId = request.RacingUUID;
			mElimination.levelId = request.RacingInfoID;
			mElimination.users = new Dictionary<byte, EliminationRacingUser>();
			mElimination.race_16 = new List<EliminationRacingMatcher>();
			List<FriendInfo> seats = new List<FriendInfo>(mState.players);
			seats.Insert(0, null);
			for (int seat = 0; seat < seats.Count; seat++)
			{
				EliminationRacingUser user = new EliminationRacingUser();
				user.PlayerID = seat == 0 ? mState.user.userId : seats[seat].UserID;
				user.UserName = seat == 0 ? mState.user.nickname : seats[seat].Name;
				mElimination.users[(byte)seat] = user;
				if (seat % 2 == 1)
				{
					EliminationRacingMatcher match = new EliminationRacingMatcher();
					match.seat_A = (byte)(seat - 1);
					match.seat_B = (byte)seat;
					mElimination.race_16.Add(match);
				}
			}
			ResponseJoinElimination answer = new ResponseJoinElimination();
			answer.RacingDetail = mElimination;
			Push(ServiceIDs.PublishResult, mElimination);
			return answer;
		}

		TBase SubmitElimination(RequestSubmitEliminationResult request)
		{
			if (mElimination == null || mElimination.topicId != request.RacingUuid)
			{
				return Error(ErrorCodes.NotInEliminationRace);
			}
			EliminationRacingMatcher match = mElimination.race_16[0];
			match.status_A = MathResult.SUBMITTED;
			match.raceId_A = request.ReplayId;
			Push(ServiceIDs.PublishResult, mElimination);
			return new ResponseSubmitEliminationResult();
		}
	}
}
