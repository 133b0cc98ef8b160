/*
 * Runs the daily ranking contest as static state shared by every caller. JoinDailyRank asks the
 * server to join a group and stores the group ID, award, league tier rewards and end time.
 * RefreshRankInfo then loads the top list, plus a nearby window when the player sits below it,
 * before the DailyRank scene opens. Inside that scene ToPage and Back move through a page stack
 * and raise page-change events, and backing out to Empty leaves the topic and the scene.
 * StartRacing and Submit drive a race and report its result, which refreshes the ranks again, and
 * CollectAwards claims the payout and shows award dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.RaceRank;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.GameData;
using UnityEngine;

public static class DailyRankController {

	public static void RegisterSceneDelegate() {
		// Scene
		SceneController.delegateOnCompleteSceneChange += OnCompleteSceneChanged;
	}

	// Scene Delegate
	private static void OnCompleteSceneChanged(SceneController.Type oldScene, SceneController.Type newScene, object sceneSetting) {
		// Entering the scene resets the stack to hold only Empty under Main, so the first Back
		// from Main pops Empty and leaves the contest.
		if (newScene == SceneController.Type.DailyRank) {
			m_pageStack.Clear();
			m_nowPage = PageType.Empty;
			ToPage(PageType.Main);
		}
	}

	public enum PageType {
		Empty,
		Main,
		Task,
		Props
	}

	public static event Action<PageType, PageType> delegateOnPageChange {
		add {
			m_delegateOnPageChange += value;
		}

		remove {
			m_delegateOnPageChange -= value;
		}
	}

	/// <summary>
	/// The page being left is pushed before the event fires, so each ToPage pairs with one Back,
	/// and pushing the same page twice stacks it twice.
	/// </summary>
	public static void ToPage(PageType pageType) {
		var oldPageType = m_nowPage;
		var newPageType = pageType;
		m_nowPage = pageType;
		m_pageStack.Push(oldPageType);
		if (m_delegateOnPageChange != null) {
			m_delegateOnPageChange(oldPageType, newPageType);
		}
	}

	/// <summary>
	/// Pop throws on an empty stack, so Back must not run more times than pages were pushed since
	/// the scene reset.
	/// </summary>
	public static void Back() {
		var oldPageType = m_nowPage;
		var newPageType = m_pageStack.Pop();
		m_nowPage = newPageType;
		if (m_delegateOnPageChange != null) {
			m_delegateOnPageChange(oldPageType, newPageType);

			// Leaving the topic and the scene sits inside the listener check, so it runs only when
			// some page-change listener is registered.
			if (newPageType == PageType.Empty) {
				DRNetwork.RequestUnRegTopic(m_nowGroupID);
				GarageController.MyCarProfile = UserProfile.CurrentCar;
				SceneController.Back(null);
			}
		}
	}

	/// <summary>
	/// Size of the top list fetched by RefreshRankInfo; ranks beyond it are shown through the
	/// nearby window.
	/// </summary>
	private const int m_generateRankMax = 20;
	private static LeagueSetting m_nowLeagueSetting;

	// Rank Key Function
	private static RspRankList m_rankList;
	/// <summary>
	/// Small window of ranks around the player; it is null when the player is within the top list
	/// or has no rank.
	/// </summary>
	private static RspRankList m_nearbyList;
	/// <summary>
	/// First rank of the nearby window, -1 until a window has been requested.
	/// </summary>
	private static int m_nearbySupportTop = -1;
	/// <summary>
	/// Player's change in rank between refreshes, previous rank minus new rank, so moving from 8 to
	/// 5 gives 3.
	/// </summary>
	private static int m_myRankFloat = 1;
	/// <summary>
	/// Per-row rank change of the top list against the previous fetch; null until a second list
	/// arrives.
	/// </summary>
	private static List<int> m_topRankFlaot = null;

	// Chat Channel Group
	private static string m_nowGroupID = null;

	// Rank Variable
	private static int m_maxPoint = 200;
	private static int m_nowOpponentID = -1;
	/// <summary>
	/// Player's rank from the latest refresh, -1 before any refresh.
	/// </summary>
	private static int m_myLastPoint = -1;
	private static DateTime m_nowCompareEndTime;
	private static Award m_nowEndAward = null;

	private static Stack<PageType> m_pageStack = new Stack<PageType>();
	private static PageType m_nowPage = PageType.Empty;

	private static int[] m_topThreeAwards;
	private static int[] m_topThreeGlory;

	private static Action<PageType, PageType> m_delegateOnPageChange;
	private static Action m_delegateOnRankEnd;

	public static void JoinDailyRank(int raceDemandID, string groupNum, Action<string> delegateOnChannelJoined) {
		var aRaceDemand = raceDemandID;
		var finDel = delegateOnChannelJoined;
		// begin connect loading
		DialogManager.ShowNetworking();

		// Emeny's demand car
		var nowRaceDemand = WorldMapController.selectedCarIndex;
		// League level and car are read before the request and used both in the request and when
		// the reply arrives.
		var nowLeagueLv = WorldMapController.selectInfo.levelIndex;
		var nowCarProfile = GarageProfile.FindCar(nowRaceDemand);

		DRNetwork.RequestJoinDailyRank(groupNum, aRaceDemand, nowLeagueLv, nowCarProfile.car_profile_id, rspData => {

			WorldMapController.topplayerRaceSets.Clear();

			GarageController.MyCarProfile = nowCarProfile;
			m_maxPoint = rspData.m_generateNum;
			m_nowEndAward = rspData.m_award;
			
			m_nowGroupID = rspData.m_groupInfoResp.m_groupId;
			m_leagueSetting = WorldSetting.GetLeague(aRaceDemand);
			var tierSetting = m_leagueSetting.GetTierSetting(nowLeagueLv);
			m_topThreeAwards = ReadTopThreeAwards(tierSetting);
			m_topThreeGlory = ReadTopThreeGlory(tierSetting);
			// The end time is reckoned on the local clock from the remaining seconds in the reply,
			// and m_isCompareEnd compares against the local clock as well.
			m_nowCompareEndTime = System.DateTime.Now + System.TimeSpan.FromSeconds(rspData.m_groupInfoResp.m_endTimeRemaingSec);

			// The scene switch waits for the first rank list, so the scene opens with m_rankList
			// already set.
			RefreshRankInfo(() => {
				DialogManager.HideNetworking();
				finDel(m_nowGroupID);
				ResendChatMessageList();
				SceneController.ToScene(SceneController.Type.DailyRank, null, true);
			});
		});

		// The join is logged for analysis only when no group number was given.
		if (string.IsNullOrEmpty(groupNum)) {
			DataAnalysis.LogJoinRace(RacingType.DailyLadder, WorldMapController.selectInfo.raceName, nowCarProfile.car_id);
		}

	}

	public static LeagueSetting m_leagueSetting {
		get {
			return m_nowLeagueSetting;
		}
		set {
			m_nowLeagueSetting = value;
		}
	}

	// Resend all frends message to update friends.
	public static void ResendChatMessageList() {
		DRNetwork.RequestResendMessage(0, 0, m_nowGroupID, Lantevan.JallaBex.Protocol.Common.ResendType.Race);
	}

	// Read Top three awards.
	private static int[] ReadTopThreeAwards(LeagueTierSetting tierSetting) {
		// Entries of m_topAwardReward are read from key 1 upward into slots 0, 1 and 2.
		int[] array = new int[3];
		for (var i = 0; i < tierSetting.m_topAwardReward.Count; ++i) {
			array[i] = tierSetting.m_topAwardReward[i + 1];
		}
		return array;
	}

	public static int[] GetTopThreeAwards() {
		return m_topThreeAwards;
	}

	// Read Top three glory award.
	private static int[] ReadTopThreeGlory(LeagueTierSetting tierSetting) {
		// Reads keys 1 to 3 of m_topGloryReward into slots 0 to 2.
		int[] array = new int[3];
		for (var i = 0; i < 3; ++i) {
			array[i] = tierSetting.m_topGloryReward[i + 1];
		}
		return array;
	}

	public static int[] GetTopThreeGloryAwards() {
		return m_topThreeGlory;
	}

	// Ack that user has collect awards, and display the awards.
	public static void CollectAwards() {
		DialogManager.ShowNetworking();
		var finGroupID = m_nowGroupID;
		// The reply overwrites car, hearts, glory, gold and dollars with the server's values; old
		// glory is read first so the glory-up check can compare old and new.
		Action<ResponseCollectRacingAward> onReceive = response => {
			DialogManager.HideNetworking();
			var beforeGlory = UserProfile.Glory;
			UserProfile.m_nowCarProfile = response.m_car;
			UserProfile.m_heartInfo = response.m_heart;
			UserProfile.Glory = response.Glory;
			UserProfile.Gold = response.CurrentGold;
			UserProfile.Dollar = response.CurrentDollar;
			// With nothing awarded no dialog appears and the scene is left at once.
			if (response.Award.Gold != 0 || response.Award.Cash != 0 || response.Award.Glory != 0) {
				MainThreadRunner.RunCoroutine(StartCollectAward(response, beforeGlory));
			} else {
				SceneController.Back(null);
			}
		};

		DRNetwork.CollectRankAward(finGroupID, onReceive);
	}

	/// <summary>
	/// Runs the two dialogs one after another, each waiting until closed, and only then leaves the
	/// scene.
	/// </summary>
	private static IEnumerator StartCollectAward(ResponseCollectRacingAward response, int beforeGlory) {
		yield return MainThreadRunner.RunCoroutine(ShowLeagueAwardDialog(response));
		yield return MainThreadRunner.RunCoroutine(ShowGloryUp(response, beforeGlory));
		SceneController.Back(null);
	}

	private static IEnumerator ShowLeagueAwardDialog(ResponseCollectRacingAward response) {
		var dialog = DialogManager.LoadDialog<LeagueAwardDialog>();
		var setting = new LeagueAwardDialogSetting();
		setting.awardType = WorldMapController.EconomyAwardType;
		// The amount follows the economy type: the gold award when it is Gold, the cash award for
		// any other type.
		setting.awardAmount = WorldMapController.EconomyAwardType == AwardType.Gold ? response.Award.Gold : response.Award.Cash;
		setting.glory = response.Award.Glory;
		var carProfile = WorldMapController.selectedCar;
		setting.carScore = carProfile.car_score;
		setting.carScore = carProfile.car_score;
		setting.rank = m_playerRank;
		setting.callback = () => {

		};
		dialog.Setup(setting);
		dialog.Show();
		// Yielding 0 waits one frame per check, so the coroutine resumes only after the dialog
		// hides.
		while(!dialog.IsHide) {
			yield return 0;
		}
	}

	// Show Glory Up Dialog.
	private static IEnumerator ShowGloryUp(ResponseCollectRacingAward response, int beforeGlory) {
		// Integer division groups glory into fives (1–5, 6–10, and so on), and the dialog appears
		// only when the new glory enters a higher group: 5 to 6 gives 1 > 0 and shows it, while 6
		// to 9 stays in group 1 and does not.
		if (response.Glory > beforeGlory && (response.Glory - 1) / 5 > (beforeGlory - 1) / 5) {
			var dialog = DialogManager.LoadDialog<GloryUpDialog>();
			var setting = new GloryUpDialogSetting();
			setting.gloryLevel = response.Glory;
			dialog.Setup(setting);
			dialog.Show();
			while (!dialog.IsHide) {
				yield return 0;
			}
		}
	}

	// Update rank float up and down.
	private static List<int> GenerateTopRankFloat(RspRankList oldRankList, RspRankList newRankList) {
		// The first fetch has no earlier list to compare, so no offsets exist yet.
		if (oldRankList == null) {
			return null;
		}
		var oldList = oldRankList.m_rankList;
		var newList = newRankList.m_rankList;

		var topRankDif = new List<int>();

		// Update available top float.
		for (var i = 0; i < newList.Count; ++i) {
			var oldPlayer = newList[i];
			var dif = newList.Count - i;

			for (var j = 0; j < oldList.Count; ++j) {
				var newPlayer = oldList[j];
				if (oldPlayer.UserID == newPlayer.UserID) {
					dif = j - i;
					break;
				}
			}
			topRankDif.Add(dif);
		}
		return topRankDif;
	}
	public static Award m_endAward
	{
		get {
			return m_nowEndAward;
		}
	}

	public static bool m_canCollectAward {
		get {
			if (m_rankList == null) {
				return false;
			} else {
				// Only a positive rank counts; RefreshRankInfo treats -1 as unranked.
				return m_rankList.m_myRank > 0 ? true : false;
			}
		}
	}

	// Return Each player's ladder offset from old list
	static public int GetRankFloat(int i) {
		if (m_topRankFlaot == null) {
			return 0;
		} else {
			// Rows past the end of the offset list, and every row before a second fetch, read as
			// no change.
			return m_topRankFlaot.Count <= i ? 0 : m_topRankFlaot[i];
		}
	}

	// Update region of ladder
	public static void RefreshRankInfo(Action whenFinish) {
		var finWhenFinish = whenFinish;

		DRNetwork.RequestDailyRankList(m_nowGroupID, 1, m_generateRankMax, rspData => {
			// The offsets must be built before m_rankList is replaced, because they compare the
			// previous list with the new one.
			m_topRankFlaot = GenerateTopRankFloat(m_rankList, rspData);
			m_rankList = rspData;
			if (rspData.m_myRank == -1) {
				m_myLastPoint = m_maxPoint;
			} else {
				// The first ranked refresh reports no change, since no earlier rank exists. After
				// an unranked refresh the previous value is m_maxPoint.
				m_myRankFloat = m_myLastPoint == -1 ? 0 : m_myLastPoint - rspData.m_myRank;
				m_myLastPoint = rspData.m_myRank;
			}

			m_nearbyList = null;
			// Both checks read values set just above. A player ranked 30 gets a second request for
			// ranks 29 to 31. One ranked 21 gets 21 to 22, because the window never starts inside
			// the top list.
			if (m_canCollectAward && m_playerRank > m_generateRankMax) {
				m_nearbySupportTop = Mathf.Max(m_generateRankMax + 1, m_playerRank - 1);
				DRNetwork.RequestDailyRankList(m_nowGroupID, m_nearbySupportTop, m_playerRank + 1, returnValue => {
					m_nearbyList = returnValue;
					finWhenFinish();
				});
			} else {
				finWhenFinish();
			}
		});
	}

	/// <summary>
	/// The rules of today's contest, read from its league.
	/// </summary>
	public class RankLimit {
		public string ShortTimeRankingInfo;
		// Any car may race.
		public bool Vehicle;
		public RacingLen Length;
		// A race takes no fuel.
		public bool NonOil;
	}

	/// <summary>
	/// Built anew from the stored league on each read, so JoinDailyRank must have set the league
	/// first.
	/// </summary>
	public static RankLimit TodayLimit {
		get {
			var limit = new RankLimit();
			limit.ShortTimeRankingInfo = m_nowLeagueSetting.description;
			limit.Vehicle = m_nowLeagueSetting.info.CarLimit == null || m_nowLeagueSetting.info.CarLimit.Count == 0;
			limit.Length = m_nowLeagueSetting.mile;
			limit.NonOil = m_nowLeagueSetting.fuelCost == 0;
			return limit;
		}
	}

	public static string m_groupID {
		get {
			 return m_nowGroupID;
		}
	}

	// Start Raing.
	public static void StartRacing() {
		// A true result from the fuel check stops the race before any request is sent.
		if (UserProfile.CheckIsFuelEnoughOrPopDialog()) {
			return;
		}

		// Prop costs are read before generateInfoAndReset is called. They are subtracted locally,
		// with one fuel, only when the opponent reply arrives.
		var propsGold = PropsController.totalGold;
		var propsDollar = PropsController.totalDiamond;
		var usePropsSetting = PropsController.generateInfoAndReset();
		DialogManager.ShowNetworking();
		DRNetwork.RequestDailyRankOpponent(m_nowGroupID, usePropsSetting.GetSet(), responseOpponent => {
			DialogManager.HideNetworking();
			UserProfile.FuelCount--;
			UserProfile.Gold -= propsGold;
			UserProfile.Dollar -= propsDollar;
			UserProfile.m_nowCarProfile = responseOpponent.m_losserCar;
			UserProfile.m_heartInfo = responseOpponent.m_heart;
			m_nowOpponentID = responseOpponent.m_oppentId;
			// The opponent is built from the reply, and its first car becomes the replay raced as
			// player 2.
			var player = new PlayerInfo(responseOpponent.m_oppentId, responseOpponent.m_nickName, responseOpponent.m_avatarId, responseOpponent.m_conAchieveWinCount, responseOpponent.m_hasActivateMoleculeCoin, 0);
			var loadSetting = new RacingLoadSetting(RacingType.DailyLadder, false, WorldMapController.selectedRaceLen, null);
			loadSetting.Profile1 = WorldMapController.selectedCar;
			loadSetting.Player1 = PlayerInfo.FromCurrentUserProfile();
			loadSetting.m_nowTask = WorldMapController.selectInfo;
			loadSetting.Replay2 =CarReplay.From( responseOpponent.m_firstCar );
			loadSetting.Player2 = player;
			loadSetting.Tools1 = usePropsSetting;
			loadSetting.Tools1 = usePropsSetting;
			SceneController.ToScene(SceneController.Type.RaceNight, loadSetting, true);
		});
		// Analysis this ability
		DataAnalysis.LogUseProps(usePropsSetting);
	}

	public static int m_opponentID {
		get {
			return m_nowOpponentID;
		}
	}

	// Listen from server, which means it had settled the rank.
	public static void PublishRankEnd(string ID, Award endAward) {
		// Settlement notices for any group other than the joined one are ignored.
		if (m_nowGroupID == ID) {
			m_nowEndAward = endAward;
			if (m_delegateOnRankEnd != null) {
				m_delegateOnRankEnd();
			}
		}
	}		
	public static event Action delegateOnRankEnd {
		add {
			m_delegateOnRankEnd += value;
		}
		
		remove {
			m_delegateOnRankEnd -= value;
		}
	}

	public static void Submit(CarReplayData myReplay, int rank, int hitEnmeyTimes, int beHitTimes, int nitroTime, int maxNitroSpeed, Action<RspSubmitRankResult> onCampleted) {
		var onFin = onCampleted;
		DialogManager.ShowNetworking();
		// The player's current glory goes along with the race stats. The rank list is refreshed
		// before the callback runs, so the callback sees the new rank.
		DRNetwork.SubmitDailyRankResult(m_nowGroupID, UserProfile.Glory, myReplay, rank, hitEnmeyTimes, beHitTimes, nitroTime, maxNitroSpeed, r => {
			var returnValue = r;
			RefreshRankInfo(() => {
				DialogManager.HideNetworking();
				onFin(returnValue);
			});
		});
	}

	public static DateTime m_compareEndTime {
		get {
			return m_nowCompareEndTime;
		}
	}

	public static bool m_isCompareEnd {
		get {
			return DateTime.Now >= m_nowCompareEndTime;
		}
	}

	// Get Iterators of the top players.
	public static IEnumerator<RankBean> GetTopRankIterator() {
		// Needs a completed RefreshRankInfo; before that m_rankList is null and this throws.
		return m_rankList.m_rankList.GetEnumerator();
	}

	// Nearby Player Rank Iterator.
	public static IEnumerator<RankBean> GetNearbyRankIterator() {
		// Callers get null, not an empty iterator, when there is no nearby window.
		if (m_nearbyList == null) {
			return null;
		}
		return m_nearbyList.m_rankList.GetEnumerator();
	}

	public static int m_playerRank {
		get {
			return m_myLastPoint;
		}
	}

	public static int m_nearbyPlayerRank {
		get {
			return m_nearbySupportTop;
		}
	}

	public static int m_playerRankFloat {
		get {
			return m_myRankFloat;
		}
	}

	public static int m_playerLearningGlory {
		get {
			return m_maxPoint;
		}
	}

	// Go to refit page of garage.
	public static void ToRefit() {
		// Opens the garage on the remodel page for the car selected on the world map.
		var setting = new GaragePageController.LoadSetting();
		setting.carProfile = WorldMapController.selectedCar;
		setting.nextPage = GaragePageController.PageType.Remodel;
		SceneController.ToScene(SceneController.Type.Garage, setting, true);
	}
}
