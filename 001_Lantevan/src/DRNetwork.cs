/*
 * Requests travel one path. Each public member builds its Thrift request and passes it to a Send
 * overload, which calls Init, hands the request to the shared TcpGameClient, and parks the reply
 * in an Answer object. A coroutine polls that object once per frame and, once it is filled, runs
 * the handler. The typed Send overload sorts each reply into an error, a missing answer or a
 * success before any caller code sees it. Init builds the client, factory and push servlets once,
 * and every later call reuses them. Version checks and file downloads skip that client: they go
 * over HTTP through VersionCheck and WWW, but hand back their results through the same
 * frame-polling path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using BrariRio.API;
using BrariRio.ClientAPI;
using HttpClient;
using Lantevan.common;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.JallaBex.Service;
using Lantevan.Jallabex.Protocol.Error;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.RaceRandom;
using Lantevan.Jallabex.Protocol.RaceRank;
using Lantevan.Jallabex.Protocol.RaceTraining;
using Lantevan.Jallabex.Protocol.UniqueCode;
using Lantevan.jallabex.protocol.Logon;
using Thrift.Collections;
using Thrift.Protocol;
using UnityEngine;

/// <summary>
/// The game's side of the server: each request builds its message, sends it through the BrariRio
/// client and hands the answer to its callback on the main thread, through a coroutine that the
/// returned Coroutine waits on. A request with no answer in time only hides the networking overlay.
/// One answered with ServerError goes to the member's error callback, or else hides the networking
/// overlay and shows a warning; in neither case is its callback called.
/// </summary>
public static class DRNetwork
{
	// Environment settings read at each use: the game server as "host:port", the version and
	// asset server as "http://host:port"; both default to this machine.
	public const string SERVER_SETTING = "LANTEVAN_SERVER";
	public const string VERSION_SERVER_SETTING = "LANTEVAN_VERSION_SERVER";
	const string DEFAULT_SERVER = "127.0.0.1:9090";
	const string DEFAULT_VERSION_SERVER = "http://127.0.0.1:8080";
	/// <summary>
	/// Passed unchanged to the TcpGameClient constructor when Init first builds the client.
	/// </summary>
	const int HEART_BEAT_INTERVAL = 10;

	/// <summary>
	/// Stays null until the first Init, so hasConnected reports false before anything has been
	/// sent. DisConnect closes the client but keeps the object, so a later Init reuses it instead
	/// of building a new one.
	/// </summary>
	static TcpGameClient sClient;
	/// <summary>
	/// One factory feeds both the client's messageFactory and the MessageCracker built on it, so
	/// both use the same set of message types.
	/// </summary>
	static com.lantevan.messages.MessageFactory sFactory;

	/// <summary>
	/// The connection dropped and came back; raised on the main thread.
	/// </summary>
	public static event Action onReconnected;

	/// <summary>
	/// Hand-off point between whatever thread completes a request and the coroutine that waits on
	/// it. Every request or HTTP call gets a fresh Answer.
	/// </summary>
	class Answer<T>
	{
		/// <summary>
		/// Each writer sets value first and done last. Because this field is volatile, a coroutine
		/// that reads done as true also sees the value written before it.
		/// </summary>
		public volatile bool done;
		/// <summary>
		/// For server requests, null here means no answer came back; the typed Send overload treats
		/// that case on its own.
		/// </summary>
		public T value;
	}

	/// <summary>
	/// Connect and every Send call this first, so the first network action of any kind builds the
	/// client. Later calls return at once because sClient is already set.
	/// </summary>
	static void Init()
	{
		if (sClient != null)
		{
			return;
		}
		sFactory = new com.lantevan.messages.MessageFactory();
		sClient = new TcpGameClient(HEART_BEAT_INTERVAL);
		sClient.messageFactory = sFactory;
		sClient.messageCracker = new com.lantevan.messages.MessageCracker(sFactory);
		// These servlets handle messages the server pushes without a request. They are registered
		// once, before the first connect or request goes out.
		IServlet[] servlets = new IServlet[] {
			new ApproveFriendServlet(), new ChallengeResultServlet(), new EliminationMatchJoinUserServlet(),
			new EliminationMatchUpdateServlet(), new FriendServlet(), new IMMessageServlet(), new NewChallengeServlet(),
			new PublicRankAwardServlet(), new PublicRankEndServlet(), new PublishAccountFillServlet(),
			new PublishDeleteClubServlet(), new PublishEliminationSubmitResult(), new PublishGuildMemberJoinServlet(),
			new PublishJoinClubServlet(), new PublishPermitJoinClubServlet(), new PublishRankDownServlet(),
			new PublishTaskComplete(), new PublishVIPLevelUpdateServlet()
		};
		foreach (IServlet servlet in servlets)
		{
			sClient.registerServlet(servlet);
		}
		// The client's own reconnect event is relayed through MainThreadRunner.Run. The
		// onReconnected null check runs inside the relayed action, so handlers subscribed after
		// Init are still reached.
		sClient.onReconnected += () =>
		{
			MainThreadRunner.Run(() =>
			{
				if (onReconnected != null)
				{
					onReconnected();
				}
			});
		};
	}

	static string Setting(string name, string defaultValue)
	{
		string value = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(value) ? defaultValue : value;
	}

	/// <summary>
	/// Starts the polling coroutine. The returned Coroutine lets a caller yield until the handler
	/// has run.
	/// </summary>
	static Coroutine Wait<T>(Answer<T> answer, Action<T> handler)
	{
		return MainThreadRunner.RunCoroutine(RoutineWait(answer, handler));
	}

	// The answer is handed over on a later frame than its request, however soon it came in.
	static IEnumerator RoutineWait<T>(Answer<T> answer, Action<T> handler)
	{
		// A do-while, so the routine yields at least once even when done is already true, as it is
		// for DisConnect. The handler therefore never runs within the calling frame.
		do
		{
			yield return null;
		}
		while (!answer.done);
		// Runs exactly once, on the main thread, after done turns true; the coroutine then ends.
		handler(answer.value);
	}

	/// <summary>
	/// Lowest-level sender. Its handler gets whatever the client returned, whether a reply, a
	/// ServerError or null, with nothing filtered out.
	/// </summary>
	static Coroutine Send(ServiceIDs service, TBase request, Action<TBase> handler)
	{
		Init();
		Answer<TBase> answer = new Answer<TBase>();
		// This callback only stores the result and raises the flag. The real work waits for the
		// coroutine on the main thread.
		sClient.request((int)service, request, (result, sender) =>
		{
			answer.value = result;
			answer.done = true;
		});
		// A null handler still leaves the coroutine running, so callers that pass none can still
		// yield on the returned Coroutine.
		return Wait(answer, result =>
		{
			if (handler != null)
			{
				handler(result);
			}
		});
	}

	/// <summary>
	/// Order of checks: a ServerError goes to onError if one was given, otherwise to the warning
	/// dialog; a null means no answer; anything else goes to callback. In the error and no-answer
	/// cases callback is never called.
	/// </summary>
	static Coroutine Send<T>(ServiceIDs service, TBase request, Action<T> callback, Action<ServerError> onError = null) where T : class, TBase
	{
		return Send(service, request, result =>
		{
			// ServerError is tested before null and before the cast to T, so a refusal never
			// reaches callback as a null.
			if (result is ServerError && onError != null)
			{
				onError((ServerError)result);
			}
			else if (result is ServerError)
			{
				ShowServerError((ServerError)result);
			}
			else if (result == null)
			{
				// No answer (timed out or the connection went): the reconnect logs on again.
				DialogManager.HideNetworking();
			}
			else if (callback != null)
			{
				// A reply of some other type than T arrives here as null, because the as cast
				// yields null rather than throwing.
				callback(result as T);
			}
		});
	}

	/// <summary>
	/// A refusal with no error callback: the networking overlay goes and the player is told.
	/// </summary>
	static void ShowServerError(ServerError error)
	{
		DialogManager.HideNetworking();
		WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
		WarningDialogSetting setting = new WarningDialogSetting();
		setting.warningStr = "Server Error: " + error.Code;
		setting.showOneOption = true;
		dialog.Setup(setting);
		dialog.Show();
	}

	/// <summary>
	/// Used by callers that only need to know the request succeeded. A ServerError or a missing
	/// answer is dropped here without a call, a warning or any change to the networking overlay.
	/// Passing (Action)null picks this overload to send and ignore the answer.
	/// </summary>
	static Coroutine Send(ServiceIDs service, TBase request, Action callback)
	{
		return Send(service, request, result =>
		{
			if (callback != null && result != null && !(result is ServerError))
			{
				callback();
			}
		});
	}

	#region connection
	/// <summary>
	/// connect blocks, so it runs on its own thread. The thread is marked background so it cannot
	/// keep the process alive. The bool it returns reaches callback through the usual polling
	/// coroutine.
	/// </summary>
	public static void Connect(Action<bool> callback)
	{
		Init();
		string server = Setting(SERVER_SETTING, DEFAULT_SERVER);
		// A setting with no colon gives -1 here, and Substring then throws
		// ArgumentOutOfRangeException; a port that is not a number makes int.Parse throw
		// FormatException. Either happens before any thread starts.
		int colon = server.LastIndexOf(':');
		string host = server.Substring(0, colon);
		int port = int.Parse(server.Substring(colon + 1));
		Answer<bool> answer = new Answer<bool>();
		Thread thread = new Thread(() =>
		{
			answer.value = sClient.connect(host, port);
			answer.done = true;
		});
		thread.IsBackground = true;
		thread.Start();
		Wait(answer, callback);
	}

	/// <summary>
	/// The close happens at once, but callback only runs on a later frame, through an Answer that
	/// is already marked done.
	/// </summary>
	public static Coroutine DisConnect(Action callback)
	{
		if (sClient != null)
		{
			sClient.close();
		}
		Answer<bool> answer = new Answer<bool>();
		answer.done = true;
		return Wait(answer, closed => callback());
	}

	/// <summary>
	/// False before Init has ever run, and also whenever the client reports it is not connected.
	/// </summary>
	public static bool hasConnected()
	{
		return sClient != null && sClient.isConnected;
	}

	public static bool IsNetOn
	{
		get
		{
			return hasConnected();
		}
	}
	#endregion

	#region version and assets (HTTP)
	/// <summary>
	/// Each check builds a fresh VersionCheck against the version server setting, with a fixed
	/// platform string of "android".
	/// </summary>
	static VersionCheck NewVersionCheck()
	{
		return new VersionCheck(Setting(VERSION_SERVER_SETTING, DEFAULT_VERSION_SERVER), "android", new com.lantevan.message.common.MessageFactory());
	}

	/// <summary>
	/// Sends the package name, the name of the device's system language and the client version. The
	/// reply is passed to callback as it came back.
	/// </summary>
	public static Coroutine CheckVersion(Action<VersionResponse> callback)
	{
		Answer<VersionResponse> answer = new Answer<VersionResponse>();
		NewVersionCheck().asynCheckVersion(GameConstant.package, Application.systemLanguage.ToString(), GameConstant.client_version, (response, arg) =>
		{
			answer.value = response;
			answer.done = true;
		}, null);
		return Wait(answer, callback);
	}

	public static Coroutine CheckResourcesVersion(int assetVersion, Action<AssetVersionInfo> callback)
	{
		Answer<AssetVersionInfo> answer = new Answer<AssetVersionInfo>();
		// A reply of any other type than AssetVersionInfo reaches callback as null, through the as
		// cast.
		NewVersionCheck().asynCheckResourceVersion(GameConstant.package, assetVersion, (response, arg) =>
		{
			answer.value = response as AssetVersionInfo;
			answer.done = true;
		}, null);
		return Wait(answer, callback);
	}

	/// <summary>
	/// Hands the file's bytes to callback, or null when it could not be fetched.
	/// </summary>
	public static Coroutine DownLoadFile(string url, Action<byte[]> callback, Action<float> progress)
	{
		return MainThreadRunner.RunCoroutine(RoutineDownLoadFile(url, callback, progress));
	}

	/// <summary>
	/// Reports progress on every frame while the download runs, then reports 1f once it stops, even
	/// when it stopped on an error.
	/// </summary>
	static IEnumerator RoutineDownLoadFile(string url, Action<byte[]> callback, Action<float> progress)
	{
		WWW www = new WWW(url);
		while (!www.isDone)
		{
			if (progress != null)
			{
				progress(www.progress);
			}
			yield return null;
		}
		if (progress != null)
		{
			progress(1f);
		}
		// An empty or null error string counts as success; otherwise callback gets null instead of
		// partial bytes.
		callback(string.IsNullOrEmpty(www.error) ? www.bytes : null);
	}
	#endregion

	#region logon
	public static Coroutine RequestLogon(string uuid, Action<LogonResponse> callback)
	{
		LogonRequest request = new LogonRequest();
		request.uuid = uuid;
		return Send(ServiceIDs.Logon, request, callback);
	}

	public static Coroutine RequestGameInit(Action<ResponseInit> callback)
	{
		return Send(ServiceIDs.GameInit, new RequestInit(), callback);
	}

	public static Coroutine RequestBinding(string uuid, BindType type, string code, Action<BindResponse> callback)
	{
		BindRequest request = new BindRequest();
		request.uuid = uuid;
		request.bindType = type;
		request.code = code;
		return Send(ServiceIDs.BindAccount, request, callback);
	}

	public static Coroutine RequestUnBind(string uuid, BindType type, string code, Action<UnbindResponse> callback)
	{
		UnbindRequest request = new UnbindRequest();
		request.uuid = uuid;
		request.bindType = type;
		request.code = code;
		return Send(ServiceIDs.UnBindAccount, request, callback);
	}

	public static Coroutine RegisterGCMCode(string code)
	{
		ReqRegGcmCode request = new ReqRegGcmCode();
		request.gcmCode = code;
		// The answer is ignored; (Action)null picks the overload that calls nothing.
		return Send(ServiceIDs.RegGcmCode, request, (Action)null);
	}

	public static Coroutine RequestAwardAction(AwardAction action, int value, Action<RspAwardAction> callback)
	{
		ReqAwardAction request = new ReqAwardAction();
		request.action = action;
		request.value = value;
		return Send(ServiceIDs.CollectSpreadAward, request, callback);
	}

	public static Coroutine RequestCustomProperty(CustomAction action, string key, List<byte> value, Action<List<byte>> callback)
	{
		ReqCustomProperty request = new ReqCustomProperty();
		request.action = action;
		request.key = key;
		request.value = value;
		// A missing answer or a ServerError never reaches this lambda. response is null here only
		// when the server replied with a type other than RspCustomProperty.
		return Send<RspCustomProperty>(ServiceIDs.CustomProperty, request, response =>
		{
			callback(response == null ? null : response.value);
		});
	}
	#endregion

	#region messages
	public static Coroutine RequestRegMessage(Action callback)
	{
		return Send(ServiceIDs.RegMsg, new RequestRegMsg(), callback);
	}

	public static Coroutine SendIMMessage(IMMessage message)
	{
		return Send(ServiceIDs.IMMessage, message, (Action)null);
	}

	public static Coroutine RequestUnRegTopic(string topic)
	{
		RequestUnRegTopicMsg request = new RequestUnRegTopicMsg();
		request.topic = topic;
		return Send(ServiceIDs.UnRegMsg, request, (Action)null);
	}

	public static Coroutine RequestResendMessage(int userID, long sinceTime, string topic, ResendType type)
	{
		ResendRequest request = new ResendRequest();
		request.userID = userID;
		request.sinceTime = sinceTime;
		request.topic = topic;
		request.type = type;
		return Send(ServiceIDs.MsgResendRequest, request, (Action)null);
	}

	public static Coroutine RequestDelPrivateInform(int id, Action<RspDelPrivateInform> callback)
	{
		ReqDelPrivateInform request = new ReqDelPrivateInform();
		request.Id = id;
		return Send(ServiceIDs.DelPrivateInform, request, callback);
	}
	#endregion

	#region shop
	public static Coroutine RefreshIAPItems(Action<RspRefreshIAPItems> callback)
	{
		return Send(ServiceIDs.RefreshIAPItems, new RefreshIAPItems(), callback);
	}

	public static Coroutine VerifyPurchase(List<VerifyPara> paras, Action<ResponseVerifyIAP> callback, Action<ServerError> onError = null)
	{
		RequestVerifyIAP request = new RequestVerifyIAP();
		request.paras = paras;
		// consume false only checks the purchase. The caller's onError, when given, takes refusals
		// instead of the warning dialog.
		request.consume = false;
		return Send(ServiceIDs.IAP, request, callback, onError);
	}

	public static Coroutine VerifyConsume(List<VerifyPara> paras, Action<ResponseVerifyIAP> callback)
	{
		RequestVerifyIAP request = new RequestVerifyIAP();
		request.paras = paras;
		// The consuming check passes no onError, so a refusal always shows the warning dialog.
		request.consume = true;
		return Send(ServiceIDs.IAP, request, callback);
	}

	public static Coroutine RequestBuyVIP(VipToolInfo info, Action<RspPurchaseVipTool> callback)
	{
		ReqPurchaseVipTool request = new ReqPurchaseVipTool();
		request.VipToolInfo = info;
		return Send(ServiceIDs.PurchaseVIP, request, callback);
	}

	public static Coroutine RequestBuyPackage(int giftID, string guid, string requestCode, string md5, int price, Action<ResponseBuyGiftPackage> callback)
	{
		RequestBuyGiftPackage request = new RequestBuyGiftPackage();
		request.GiftID = giftID;
		request.Guid = guid;
		request.RequestCode = requestCode;
		request.Md5 = md5;
		request.Price = price;
		return Send(ServiceIDs.BuyGiftPackage, request, callback);
	}

	public static Coroutine RequestBuyFuel(int price, Action<ResponseBuyPower> callback)
	{
		RequestBuyPower request = new RequestBuyPower();
		request.Price = price;
		return Send(ServiceIDs.BuyPower, request, callback);
	}

	public static Coroutine RequestAddFuel(Action<ResponseUpdatePower> callback)
	{
		return Send(ServiceIDs.UpdatePower, new RequestUpdatePower(), callback);
	}

	public static Coroutine RequestGiftCode(Action<RspGetUniqueCode> callback)
	{
		return Send(ServiceIDs.GetUniqueCode, new ReqGetUniqueCode(), callback);
	}

	public static Coroutine RequestKeepLoginReward(int day, int gold, int cash, Action<ResponseCollectLoginReward> callback)
	{
		RequestCollectLoginReward request = new RequestCollectLoginReward();
		request.Day = day;
		request.Gold = gold;
		request.Cash = cash;
		return Send(ServiceIDs.CollectDailyAward, request, callback);
	}

	/// <summary>
	/// The last day's reward: the car named (carGuid null when there is none).
	/// </summary>
	public static Coroutine RequestKeepLoginRewardLastDay(string carGuid, int carID, int modelID, Color color, Action<ResponseCollectLoginReward> callback)
	{
		RequestCollectLoginReward request = new RequestCollectLoginReward();
		request.LastDay = true;
		request.CarGuid = carGuid;
		request.CarID = carID;
		request.ModelId = modelID;
		// The Unity colour travels as the int that OperatorUtil.ColorToInt produces;
		// ToRandomAIData encodes car colours the same way.
		request.Color = OperatorUtil.ColorToInt(color);
		return Send(ServiceIDs.CollectDailyAward, request, callback);
	}
	#endregion

	#region garage
	public static Coroutine RequestBuyCar(int carID, PurchaseType purchaseType, int price, Action<ResponseBuyCar> callback)
	{
		RequestBuyCar request = new RequestBuyCar();
		request.CarID = carID;
		request.PurchaseType = purchaseType;
		request.Price = price;
		return Send(ServiceIDs.BuyCar, request, callback);
	}

	public static Coroutine RequestUpgradeCar(string carUUID, string carName, CarAssembly assembly, float grip, PurchaseType purchaseType, int price, int masterIndex, Action<ResponseUpgradeCar> callback)
	{
		RequestUpgradeCar request = new RequestUpgradeCar();
		request.CarUUID = carUUID;
		request.CarName = carName;
		request.Assembly = assembly;
		request.Grip = grip;
		request.PurchaseType = purchaseType;
		request.Price = price;
		request.MasterIndex = masterIndex;
		return Send(ServiceIDs.UpgradeCar, request, callback);
	}

	public static Coroutine RequestDesignCar(RequestDesignCar request, Action<ResponseDesignCar> callback)
	{
		return Send(ServiceIDs.DesignCar, request, callback);
	}

	public static Coroutine RequestDesignPlate(PurchaseType purchaseType, int price, string carUUID, string plate, Action<ResponseModifyPlate> callback)
	{
		RequestModifyPlate request = new RequestModifyPlate();
		request.PurchaseType = purchaseType;
		request.Price = price;
		request.CarUUID = carUUID;
		request.Plate = plate;
		return Send(ServiceIDs.ChangePlate, request, callback);
	}

	public static Coroutine PickUpCar(int carID, string carUUID, bool watchedAD, Action<ResponsePickupCar> callback)
	{
		RequestPickupCar request = new RequestPickupCar();
		request.CarID = carID;
		request.CarUUID = carUUID;
		request.WatchedAD = watchedAD;
		return Send(ServiceIDs.PickupCar, request, callback);
	}

	public static Coroutine PickUpAssembly(string carUUID, CarAssembly assembly, bool payNow, Action<ResponsePickupAssembly> callback)
	{
		RequestPickupAssembly request = new RequestPickupAssembly();
		request.CarUUID = carUUID;
		request.Assembly = assembly;
		request.PayNow = payNow;
		return Send(ServiceIDs.PickupAssembly, request, callback);
	}

	public static Coroutine RequestChangeMainCar(string carUUID, Action<ResponseStatus> callback)
	{
		RequestChangeMainCar request = new RequestChangeMainCar();
		request.CarUUID = carUUID;
		return Send(ServiceIDs.ChangeMainCar, request, callback);
	}

	public static Coroutine RequestOtherGarage(int userID, Action<ResponseOtherGarage> callback)
	{
		RequestOtherGarage request = new RequestOtherGarage();
		request.UserID = userID;
		return Send(ServiceIDs.EnterFriendGarage, request, callback);
	}

	public static Coroutine PraiseCar(int userID, string carUUID, Action<RspPraiseCar> callback)
	{
		ReqPraiseCar request = new ReqPraiseCar();
		request.UserID = userID;
		request.CarUUID = carUUID;
		return Send(ServiceIDs.PraiseCar, request, callback);
	}
	#endregion

	#region profile
	public static Coroutine RequestUpdatePlayerName(string name, Action<ResponseStatus> callback)
	{
		RequestUpdateName request = new RequestUpdateName();
		request.Name = name;
		return Send(ServiceIDs.UpdateName, request, callback);
	}

	public static Coroutine RequestUpdateAvatar(int avatarID, Action<ResponseUpdateAvatar> callback)
	{
		RequestUpdateAvatar request = new RequestUpdateAvatar();
		request.AvatarID = avatarID;
		return Send(ServiceIDs.UpdateAvatar, request, callback);
	}

	public static Coroutine RequestUploadAvatar(string fileName, int bestRacing, Action<ResponseUploadAvatar> callback)
	{
		RequestUploadAvatar request = new RequestUploadAvatar();
		request.FileName = fileName;
		request.BestRacing = bestRacing;
		return Send(ServiceIDs.UploadAvatar, request, callback);
	}

	public static Coroutine RequestRackspaceConfig(Action<RspToken> callback)
	{
		return Send(ServiceIDs.CloudFile, new ReqRSToken(), callback);
	}
	#endregion

	#region friends
	/// <summary>
	/// Shared by the four friend operations. The operation goes in ServletId, and the two list
	/// queries send userID 0.
	/// </summary>
	static Coroutine RequestFriend(FriendOperation operation, int userID, Action<ResponseFriend> callback)
	{
		RequestFriend request = new RequestFriend();
		request.ServletId = operation;
		request.UserID = userID;
		return Send(ServiceIDs.Friend, request, callback);
	}

	public static Coroutine AddFriend(int userID, Action<ResponseFriend> callback)
	{
		return RequestFriend(FriendOperation.AddFriend, userID, callback);
	}

	public static Coroutine DeleteFriend(int userID, Action<ResponseFriend> callback)
	{
		return RequestFriend(FriendOperation.DeleteFriend, userID, callback);
	}

	public static Coroutine RequestFriendList(Action<ResponseFriend> callback)
	{
		return RequestFriend(FriendOperation.QueryFriends, 0, callback);
	}

	public static Coroutine RequestPendingFriends(Action<ResponseFriend> callback)
	{
		return RequestFriend(FriendOperation.QueryPending, 0, callback);
	}

	public static Coroutine AcceptFriendPending(int userID, Action<ResponseApproveFriend> callback)
	{
		RequestApproveFriend request = new RequestApproveFriend();
		request.UserID = userID;
		request.Approve = true;
		return Send(ServiceIDs.FriendApprove, request, callback);
	}

	public static Coroutine DeclineFriendPending(int userID, Action callback)
	{
		RequestApproveFriend request = new RequestApproveFriend();
		request.UserID = userID;
		request.Approve = false;
		// Goes through the Action overload, so callback runs only when the server answers without
		// an error.
		return Send(ServiceIDs.FriendApprove, request, callback);
	}

	public static Coroutine RequestFriendInfo(int userID, Action<ResponseFriend> callback)
	{
		RequestQueryUser request = new RequestQueryUser();
		request.UserID = userID;
		return Send(ServiceIDs.QueryUser, request, callback);
	}

	public static Coroutine RequestRandomUser(Action<RspRefreshOpps> callback)
	{
		return Send(ServiceIDs.RefreshOpps, new ReqRefreshOpps(), callback);
	}
	#endregion

	#region clubs
	public static Coroutine RequestCreateGuild(string name, int iconID, Action<ResponseGuildInfo> callback)
	{
		RequestCreateGuild request = new RequestCreateGuild();
		request.Name = name;
		request.IconID = iconID;
		return Send(ServiceIDs.CreateGuild, request, callback);
	}

	public static Coroutine RequestJoinGuild(int guildID, Action<ResponseJoinGuild> callback)
	{
		RequestJoinGuild request = new RequestJoinGuild();
		request.GuildID = guildID;
		return Send(ServiceIDs.JoinGuild, request, callback);
	}

	public static Coroutine RequestPermitJoinGuild(int guildID, int userID, bool permit, Action<ResponseStatus> callback)
	{
		RequestPermitJoinGuild request = new RequestPermitJoinGuild();
		request.GuildID = guildID;
		request.UserID = userID;
		request.Permit = permit;
		return Send(ServiceIDs.PermitJoinGuild, request, callback);
	}

	/// <summary>
	/// userID leaves the club: the player, or a member the leader removes.
	/// </summary>
	public static Coroutine RequestQuitGuild(int guildID, int userID, Action<ResponseStatus> callback)
	{
		RequestQuitGuild request = new RequestQuitGuild();
		request.GuildID = guildID;
		request.UserID = userID;
		return Send(ServiceIDs.QuitGuild, request, callback);
	}

	public static Coroutine RequestDeleteGuild(int guildID, Action<ResponseStatus> callback)
	{
		RequestDeleteGuild request = new RequestDeleteGuild();
		request.GuildID = guildID;
		return Send(ServiceIDs.DeleteGuild, request, callback);
	}

	public static Coroutine RequestConfigGuild(RequestConfigGuild request, Action<ResponseStatus> callback)
	{
		return Send(ServiceIDs.ConfigGuild, request, callback);
	}
	#endregion

	#region rankings
	public static Coroutine RequestUserRank(Action<ResponseGetUserRank> callback)
	{
		return Send(ServiceIDs.GetUserRank, new RequestGetUserRank(), callback);
	}

	public static Coroutine RequestUserWeeklyRank(Action<ResponseGetUserWeeklyRank> callback)
	{
		return Send(ServiceIDs.GetUserWeeklyRank, new RequestGetUserWeeklyRank(), callback);
	}

	public static Coroutine RequestClubRank(int guildID, Action<ResponseGetGuildRank> callback)
	{
		RequestGetGuildRank request = new RequestGetGuildRank();
		request.GuildID = guildID;
		return Send(ServiceIDs.GetGuildRank, request, callback);
	}

	public static Coroutine RequestWeeklyClubRank(int guildID, Action<ResponseGetGuildWeeklyRank> callback)
	{
		RequestGetGuildWeeklyRank request = new RequestGetGuildWeeklyRank();
		request.GuildID = guildID;
		return Send(ServiceIDs.GetGuildWeeklyRank, request, callback);
	}

	/// <summary>
	/// collect false gives the award up.
	/// </summary>
	public static Coroutine RequestCollectUserWeeklyAward(bool collect, Action<ResponseCollectUserSortAward> callback)
	{
		RequestCollectUserSortAward request = new RequestCollectUserSortAward();
		request.Collect = collect;
		return Send(ServiceIDs.CollectUserSortAward, request, callback);
	}

	public static Coroutine RequestCollectClubWeeklyAward(int guildID, bool collect, Action<ResponseCollectGuildAward> callback)
	{
		RequestCollectGuildAward request = new RequestCollectGuildAward();
		request.GuildID = guildID;
		request.Collect = collect;
		return Send(ServiceIDs.CollectGuildSortAward, request, callback);
	}
	#endregion

	#region tasks
	public static Coroutine RequestTask(Action<RspQueryTask> callback)
	{
		return Send(ServiceIDs.QueryTask, new ReqQueryTask(), callback);
	}

	public static Coroutine RequestCollectTaskAward(int taskCategoryId, int taskId, Action<RspCollectTaskAward> callback)
	{
		ReqCollectTaskAward request = new ReqCollectTaskAward();
		request.TaskCategoryId = taskCategoryId;
		request.TaskId = taskId;
		return Send(ServiceIDs.CollectTaskAward, request, callback);
	}
	#endregion

	#region races
	/// <summary>
	/// Copies the caller's set into the Thrift set type the request field needs; tools must not be
	/// null, or the foreach throws.
	/// </summary>
	static THashSet<ToolType> ToolSet(HashSet<ToolType> tools)
	{
		THashSet<ToolType> set = new THashSet<ToolType>();
		foreach (ToolType tool in tools)
		{
			set.Add(tool);
		}
		return set;
	}

	public static Coroutine RequestRacingInfo(Action<ResponseRacingInfo> callback)
	{
		return Send(ServiceIDs.QueryRacingInfo, new RequestRacingInfo(), callback);
	}

	public static Coroutine SubmitReplay(CarReplayData replay, Action<ResponseStatus> callback)
	{
		// The replay itself is the request; there is no wrapper message.
		return Send(ServiceIDs.SubmitReplay, replay, callback);
	}

	public static Coroutine RequestReplay(string raceId, Action<CarReplayData> callback)
	{
		RequestReplay request = new RequestReplay();
		request.RaceId = raceId;
		return Send(ServiceIDs.QueryReplay, request, callback);
	}

	public static Coroutine StartTraining(Action<ResponseStatus> callback)
	{
		RequestStartTraining request = new RequestStartTraining();
		// The user ID comes from UserProfile at call time, unlike PassTraining and FailTraining,
		// which take it as an argument.
		request.UserId = UserProfile.userID;
		return Send(ServiceIDs.Training, request, callback);
	}

	static RequestTraining TrainingResult(TrainingOperator op, int userId, int token, float time, int fuelCost, TrainingPerformance performance)
	{
		RequestTraining request = new RequestTraining();
		request.TrainingOperator = op;
		request.UserId = userId;
		request.Token = token;
		request.Time = time;
		request.FuelCost = fuelCost;
		request.Performance = performance;
		return request;
	}

	/// <summary>
	/// The server answers a passed level with the next level, a passed race with the next race.
	/// </summary>
	public static Coroutine PassTraining(int userId, int token, float duration, int fuelCost, TrainingPerformance performance, Action<ResponseNextTrainignLevel> onNextLevel, Action<ResponseNextTrainingRace> onNextRace)
	{
		// Goes through the untyped Send, so nothing is filtered. Any reply that is not a
		// ResponseNextTrainignLevel, a ServerError or a missing answer included, reaches
		// onNextRace as null through the as cast, and no warning dialog is shown.
		return Send(ServiceIDs.Training, TrainingResult(TrainingOperator.Pass, userId, token, duration, fuelCost, performance), result =>
		{
			if (result is ResponseNextTrainignLevel)
			{
				onNextLevel((ResponseNextTrainignLevel)result);
			}
			else
			{
				onNextRace(result as ResponseNextTrainingRace);
			}
		});
	}

	public static Coroutine FailTraining(int userId, int token, float ingameTime, int fuelCost, TrainingPerformance performance, Action<ResponseNextTrainingRace> callback)
	{
		return Send(ServiceIDs.Training, TrainingResult(TrainingOperator.Failed, userId, token, ingameTime, fuelCost, performance), callback);
	}

	/// <summary>
	/// Each upgrade level is narrowed to a byte; in the default unchecked context only the low 8
	/// bits survive, so a level of 300 would be sent as 44.
	/// </summary>
	static RandomAIData ToRandomAIData(CarProfile car)
	{
		RandomAIData data = new RandomAIData();
		data.GameCarID = car.car_id;
		List<byte> levels = new List<byte>();
		foreach (int level in car.GetLevelArray())
		{
			levels.Add((byte)level);
		}
		data.GameCarUgrList = levels;
		data.CarColor = OperatorUtil.ColorToInt(car.skin_color);
		return data;
	}

	public static Coroutine RequestRandomRace(CarProfile opponentCar, int grade, Action<RspInitRandomRace> callback)
	{
		ReqInitRandomRace request = new ReqInitRandomRace();
		request.RandomAI = ToRandomAIData(opponentCar);
		request.Grade = grade;
		return Send(ServiceIDs.InitRandomRace, request, callback);
	}

	public static Coroutine RequestStartRandomRace(Action callback)
	{
		return Send(ServiceIDs.StartRandomRace, new ReqStartRandomRace(), callback);
	}

	/// <summary>
	/// nextOpponentCar and nextGrade ask for the next race along with the result.
	/// </summary>
	public static Coroutine SubmitRandomRace(int gameCarID, string carUUID, int nextGrade, int gameAvatarID, bool isWin, int clutchMillisecond, int shiftGrade, int accelerateSpeed, int missAwardBaseCurve, TrainingPerformance performance, CarProfile nextOpponentCar, Action<RspSubmitRandomRace> callback)
	{
		ReqSubmitRandomRace request = new ReqSubmitRandomRace();
		request.GameCarID = gameCarID;
		request.CarUUID = carUUID;
		request.GameAvatarID = gameAvatarID;
		request.IsWin = isWin;
		request.ClutchMillisecond = clutchMillisecond;
		request.ShiftGrade = shiftGrade;
		request.AccelerateSpeed = accelerateSpeed;
		request.MissAwardBaseCurve = missAwardBaseCurve;
		request.Performance = performance;
		// Without a next opponent, neither NextRandomAI nor NextGrade is set, so nextGrade is then
		// ignored.
		if (nextOpponentCar != null)
		{
			request.NextRandomAI = ToRandomAIData(nextOpponentCar);
			request.NextGrade = nextGrade;
		}
		return Send(ServiceIDs.SubmitRandomRace, request, callback);
	}

	public static Coroutine RequestJoinDailyRank(string groupID, int raceDemandID, int leagueLevel, string carUUID, Action<RspJoinRank> callback)
	{
		ReqJoinRank request = new ReqJoinRank();
		request.UserId = UserProfile.userID;
		request.CarUUID = carUUID;
		// The league level is narrowed to a byte, as the request field requires.
		request.Level = (byte)leagueLevel;
		request.RacingUUID = groupID;
		request.RacingInfoID = raceDemandID;
		return Send(ServiceIDs.JoinRank, request, callback);
	}

	/// <summary>
	/// Ranks from first to last, both counted from 1 and included.
	/// </summary>
	public static Coroutine RequestDailyRankList(string groupID, int first, int last, Action<RspRankList> callback)
	{
		ReqRankList request = new ReqRankList();
		request.RacingUUID = groupID;
		request.First = first;
		request.Last = last;
		return Send(ServiceIDs.GetRankList, request, callback);
	}

	public static Coroutine RequestDailyRankOpponent(string groupID, HashSet<ToolType> tools, Action<RspStartRank> callback)
	{
		ReqStartRank request = new ReqStartRank();
		request.RacingUUID = groupID;
		request.Tools = ToolSet(tools);
		return Send(ServiceIDs.StartRank, request, callback);
	}

	public static Coroutine SubmitDailyRankResult(string groupID, int glory, CarReplayData replay, int rank, int hitEnemyTimes, int beHitTimes, int nitroTime, int maxNitroSpeed, Action<RspSubmitRankResult> callback)
	{
		ReqSubmitRankResult request = new ReqSubmitRankResult();
		request.RacingUUID = groupID;
		request.Glory = glory;
		request.Replay = replay;
		request.Rank = rank;
		request.HitEnemyTimes = hitEnemyTimes;
		request.BeHitTimes = beHitTimes;
		request.NitroTime = nitroTime;
		request.MaxNitroSpeed = maxNitroSpeed;
		return Send(ServiceIDs.SubmitRankResult, request, callback);
	}

	public static Coroutine CollectRankAward(string groupID, Action<ResponseCollectRacingAward> callback)
	{
		RequestCollectRacingAward request = new RequestCollectRacingAward();
		request.RacingUUID = groupID;
		return Send(ServiceIDs.CollectRankAward, request, callback);
	}

	/// <summary>
	/// battle joins a match played by hand rather than a scheduled one.
	/// </summary>
	public static Coroutine RequestJoinEliminationRacing(string topic, int racingInfoID, byte level, string carUUID, Action<ResponseJoinElimination> callback, bool battle = false)
	{
		RequestJoinRacing request = new RequestJoinRacing();
		request.UserId = UserProfile.userID;
		request.RacingUUID = topic;
		request.RacingInfoID = racingInfoID;
		request.Level = level;
		request.CarUUID = carUUID;
		// The same request body goes to one of two services, chosen by battle.
		return Send(battle ? ServiceIDs.JoinManualElimination : ServiceIDs.JoinRacing, request, callback);
	}

	public static Coroutine RequestStartEliminationRacing(string topic, HashSet<ToolType> tools, Action<RspStartElimination> callback)
	{
		ReqStartElimination request = new ReqStartElimination();
		request.RacingUUID = topic;
		request.Tools = ToolSet(tools);
		return Send(ServiceIDs.StartElimination, request, callback);
	}

	public static Coroutine SubmitEliminationRacingResult(string topic, string replayID, byte pos, Action<ResponseSubmitEliminationResult> callback)
	{
		RequestSubmitEliminationResult request = new RequestSubmitEliminationResult();
		request.RacingUuid = topic;
		request.UserId = UserProfile.userID;
		request.ReplayId = replayID;
		request.Pos = pos;
		return Send(ServiceIDs.SubmitRacingResult, request, callback);
	}

	public static Coroutine RequestExitRacing(string topic, byte level, Action<ResponseStatus> callback)
	{
		RequestExitRacing request = new RequestExitRacing();
		request.RacingUUID = topic;
		request.Level = level;
		return Send(ServiceIDs.ExitRacing, request, callback);
	}

	public static Coroutine CollectEliminationAward(string topic, int level, Action<ResponseCollectRacingAward> callback)
	{
		RequestCollectRacingAward request = new RequestCollectRacingAward();
		request.RacingUUID = topic;
		// The int level is narrowed to a byte, as in the join and exit requests.
		request.Level = (byte)level;
		return Send(ServiceIDs.CollectRacingAward, request, callback);
	}
	#endregion
}
