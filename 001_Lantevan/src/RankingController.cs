/*
 * Runs the ranking screen as static state. Load builds the panel through a chain of asynchronous
 * asset loads. SelectTab, SelectClubTab and SelectPlayerTab pick which leaderboard to fetch,
 * showing a network circle until the reply's callback hides it. Each Refresh method sends a
 * DRNetwork request, caches the reply's pending award, reward table and expiry time, sorts the
 * lists and raises an event before invoking the caller's callback. The Collect and Exit methods
 * settle the pending weekly award and clear it. The tab selectors dereference _content, so they
 * must run only after Load has created the panel and before Unload.
 */
using UnityEngine;
using System.Collections;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

public class RankingController
{

	#region DataAndEvents
	//setdata
	private static DateTime _clubRankWeekExpireTime;
	/// <summary>
	/// Pending club award from the last weekly reply; while it is non-null hasAwardClub is true,
	/// until a collect or exit request clears it.
	/// </summary>
	private static PublishGuildAward _publishGuildAward = null;
	
	//data
	private static List<GuildInfo> _clubTotalTopRankList = new List<GuildInfo> ();
	/// <summary>
	/// Clubs around the player's own club in the total ranking; may be null when the reply carries
	/// no such list.
	/// </summary>
	private static List<GuildInfo> _clubTotalNeighborRank = new List<GuildInfo> ();
	/// <summary>
	/// Keyed by rank and read by GetClubAward and publishGuildType; it stays empty until the first
	/// weekly club reply replaces it.
	/// </summary>
	[NonSerialized]
	private static  Dictionary<int,LeagueAward> _clubWeekRankRewards = new Dictionary<int, LeagueAward>();
	
	//events
	public static event Action<List<GuildInfo>, List<GuildInfo>> delegateOnClubRankWeekUpdate;
	public static event Action<List<GuildInfo>, List<GuildInfo>> delegateOnClubRankTotalUpdate;
	
	/// <summary>
	/// The instantiated ranking panel; null before Load finishes and after Unload, which is why the
	/// network callbacks check it before use.
	/// </summary>
	private static GameObject _content = null;
	
	private static SceneController.AssetsObject assets = 
		new SceneController.AssetsObject ("UI_RankingNew.unity3d");
	/// <summary>
	/// The values of currentTab: the club rankings and the player rankings.
	/// </summary>
	public enum Category
	{
		DrawMulaChampion = 0,
		FriendWhoCheckedMeMost = 1,
	}

	/// <summary>
	/// Kept across opens: Load reselects this tab once the panel exists, where 0 means clubs and
	/// any other value means players.
	/// </summary>
	public static int currentTab = 1;
	public static int currentClubTab = 0;
	public static int currentPlayerTab = 1;

	/// <summary>
	/// Created once and reused for every weekly club refresh; it hides the network circle only if
	/// the panel still exists when the reply comes.
	/// </summary>
	private static Action acitonOnClubTopRank;
	private static Action actionOnPlayerWeekRankRefresh;
	private static Action actionOnPlayerTopRankReresh;
	#endregion

	#region UI

	/// <summary>
	/// Returns null at once; the panel is created later, after the first bundle, the second bundle
	/// and the prefab have loaded in turn. The back control is disabled for the whole chain and
	/// enabled again at its end, including when the panel already exists and nothing is
	/// instantiated.
	/// </summary>
	public static RankingView Load ()
	{
        BackController.isEnable = false;

		assets.onLoad = (AssetBundle a) => {
			return StorageManager.LoadAssetBundle ("UI_Ranking.unity3d", (b) => {
				
				AssetBundle bundle = b;
				
				if(_content == null)
				{
					// Instantiation happens only once; with _content already set, a repeat Load
					// just re-enables the back control.
					UIPrefabManager.LoadAsync("Garage/RankingPanel", delegate(GameObject pre) {
						_content = GameObject.Instantiate(pre) as GameObject;
			
						_content.GetComponent<RankingView>().Show();
						SelectTab(currentTab);

						// The bundles are released only after the instance exists, because the
						// prefab must first be loaded from them.
						AssetBundleManager.Unload(bundle,false);
						assets.Unload(false);
						Resources.UnloadUnusedAssets();

                        BackController.isEnable = true;
					});
				}
				else
				{
                    BackController.isEnable = true;
				}			
			});
		};

		assets.LoadAsync ();
		return null;
	}

	/// <summary>
	/// With no panel it skips the hide and destroy, but it still asks Unity to unload unused
	/// assets.
	/// </summary>
	public static void Unload ()
	{
		if (_content != null)
		{
			_content.GetComponent<RankingView>().Hide();
			GameObject.Destroy(_content);
			_content = null;
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Index 0 restores the remembered club sub-tab and any other index the remembered player
	/// sub-tab, so switching back shows the list last viewed.
	/// </summary>
	public static void SelectTab(int index)
	{
		currentTab = index;
		_content.GetComponent<RankingView> ().SelectTab (index);
		_content.GetComponent<RankingView> ().HideNetworkCircle ();

		if (index == 0)
		{
			SelectClubTab (currentClubTab);
		}
		else
		{
			SelectPlayerTab (currentPlayerTab);
		}
	}

	public static void SelectClubTab(int index)
	{
		currentClubTab = index;
		_content.GetComponent<RankingView> ().HideNetworkCircle ();

		// Sub-tab 0 fetches the weekly ranking and 1 the total ranking; each shows the circle at
		// its own offset, and the refresh callback hides it. Any other index only hides the circle
		// and selects the tab.
		if (index == 0)
		{
			_content.GetComponent<RankingView> ().ShowNetworkCircle (new Vector2 (0, -84f));
			if (acitonOnClubTopRank == null)
			{
				acitonOnClubTopRank = delegate() {
					if(_content != null)
						_content.GetComponent<RankingView> ().HideNetworkCircle ();
				};
			}
			RefreshClubRankWeek (acitonOnClubTopRank);
		}
		else if (index == 1)
		{
			_content.GetComponent<RankingView> ().ShowNetworkCircle (new Vector2 (0, -38.3f));
			RefreshClubRankTotal (delegate() {
				if(_content != null)
					_content.GetComponent<RankingView> ().HideNetworkCircle ();
			});
		}

		_content.GetComponent<RankingView> ().club.SelectTab (index);
	}

	public static void SelectPlayerTab(int index)
	{
		currentPlayerTab = index;
		_content.GetComponent<RankingView> ().HideNetworkCircle ();
		
		// Sub-tab 0 sends no request; it only selects the tab below.
		if (index == 0)
		{
		}
		else if (index == 1)
		{
			_content.GetComponent<RankingView> ().ShowNetworkCircle (new Vector2 (0, -84f));
			if (actionOnPlayerWeekRankRefresh == null)
			{
				actionOnPlayerWeekRankRefresh = delegate() {
					if(_content != null)
						_content.GetComponent<RankingView> ().HideNetworkCircle ();
				};
			}
			RefreshPlayerRankWeek (actionOnPlayerWeekRankRefresh);
		}
		else if (index == 2)
		{
			_content.GetComponent<RankingView> ().ShowNetworkCircle (new Vector2 (0, -38.3f));
			if(actionOnPlayerTopRankReresh == null)
			{
				actionOnPlayerTopRankReresh = delegate
				{
					if(_content != null)
						_content.GetComponent<RankingView> ().HideNetworkCircle ();
				};
			}
			RefreshPlayerRankTop(actionOnPlayerTopRankReresh);
		}
		
		_content.GetComponent<RankingView> ().friend.SelectTab (index);
	}
	#endregion
	#region Club

	public static bool hasAwardClub
	{
		get
		{
			return _publishGuildAward != null;
		}
	}

	public static PublishGuildAward publishGuildAward
	{
		get
		{
			return _publishGuildAward;
		}
	}

	/// <summary>
	/// Sends the player's guild id, or 0 when not in a club. The expiry is now plus remainTime, so
	/// a remainTime of 3600 gives a time one hour after the reply arrives.
	/// </summary>
	public static void RefreshClubRankWeek (Action action = null)
	{
		Action a = action;
        int guildId = ClubController.IsJoinedClub ? ClubController.ClubInfo.UserGuildData.GuildID : 0;
		DRNetwork.RequestWeeklyClubRank(guildId, delegate(ResponseGetGuildWeeklyRank response) {
			_publishGuildAward = response.placeaward;
			_clubWeekRankRewards = response.clubSortAwards;
			_clubRankWeekExpireTime = DateTime.Now + TimeSpan.FromSeconds((double)response.remainTime);
			// Sorting and renumbering happen only when someone listens. The top list then gets
			// ranks 1, 2, 3 and so on in sorted order, while the neighbour list keeps the ranks
			// the server sent.
			if (delegateOnClubRankWeekUpdate != null)
			{
				response.guildList.Sort(ClubCompration);
				for (int i = 0;i < response.guildList.Count;i++)
				{
					response.guildList[i].Rank = i + 1;
				}
				if (response.othersGuildList != null)
					response.othersGuildList.Sort(ClubCompration);
				delegateOnClubRankWeekUpdate(response.guildList, response.othersGuildList);
			}
			// The callback runs after the event, so listeners have already redrawn by the time it
			// hides the circle.
			if(a!=null)
				a();
		});
	}

	/// <summary>
	/// Unlike the weekly refresh, this stores and sorts the lists whether or not anyone listens,
	/// and it renumbers no ranks.
	/// </summary>
	public static void RefreshClubRankTotal(Action a = null)
	{
		Action action = a;
        int guildId = ClubController.IsJoinedClub ? ClubController.ClubInfo.UserGuildData.GuildID : 0;
		DRNetwork.RequestClubRank(guildId, delegate(ResponseGetGuildRank response) {
			_clubTotalTopRankList = response.guildRankList;
			_clubTotalNeighborRank = response.guildOthersRankList;
			_clubTotalTopRankList.Sort(ClubCompration);
			// A null neighbour list is stored as null, and GetClubNeighborRank then returns null.
			if (_clubTotalNeighborRank != null)
				_clubTotalNeighborRank.Sort(ClubCompration);
			if (delegateOnClubRankTotalUpdate != null)
				delegateOnClubRankTotalUpdate(_clubTotalTopRankList, _clubTotalNeighborRank);
			if (action != null)
				action();
		});
	}

	/// <summary>
	/// Requires the player to be in a club, because it reads the club's guild id directly. The dice
	/// totals come from the server reply; the pending award is added to the profile and cleared.
	/// </summary>
	public static void CollectClubAward(Action act)
	{
         Action a = act;

		DialogManager.ShowNetworking();
        DRNetwork.RequestCollectClubWeeklyAward(ClubController.ClubInfo.UserGuildData.GuildID, true, delegate(ResponseCollectGuildAward response)
        {
			DialogManager.HideNetworking();
			UserProfile.freeDice = response.freeDice;
			UserProfile.diceNum = response.diceNum;
			// The answer carries no money: the award the weekly ranking told of is what the server paid.
			SimpleGuildInfo award = _publishGuildAward.mysurelist;
			// Only these three types change the profile; any other reward_type adds nothing.
			switch (award.reward_type)
			{
			case AwardType.Gold: UserProfile.Gold += award.reward_num; break;
			case AwardType.Dollor: UserProfile.Dollar += award.reward_num; break;
			case AwardType.Glory: UserProfile.Glory += award.reward_num; break;
			}
			_publishGuildAward = null;
			// Invoked without a null check, so the caller must pass a callback.
			a();
		});
	}

	/// <summary>
	/// Sends the collect request with the flag false and for continueGuildId instead of the current
	/// club. The reply's dice are not applied, and the pending award is only dropped locally.
	/// </summary>
	public static void ExitClubAward(Action a)
	{
		Action action = a;
        DialogManager.ShowNetworking();
        DRNetwork.RequestCollectClubWeeklyAward(ClubController.continueGuildId, false, delegate(ResponseCollectGuildAward response)
        {
			DialogManager.HideNetworking();
			_publishGuildAward = null;
			action();
		});
    }

    /// <summary>
    /// Orders by guildScore descending, then by the existing Rank ascending. Scores of 500 and 300
    /// put 500 first; equal scores with Rank 7 and Rank 3 put Rank 3 first.
    /// </summary>
    private static int ClubCompration(GuildInfo a, GuildInfo b)
    {
		int _result = -a.guildScore.CompareTo(b.guildScore);
		if (_result == 0)
			_result = a.Rank.CompareTo(b.Rank);
		return _result;
    }

	/// <summary>
	/// Rank 0 and ranks without an entry both give 0, so a missing rank 5 yields no award rather
	/// than an error.
	/// </summary>
	public static int GetClubAward(int rank)
	{
		if(rank == 0)
		{
			return 0;
		}
		if (!_clubWeekRankRewards.ContainsKey(rank))
		{
			return 0;
		}
		return _clubWeekRankRewards[rank].awardnum;
	}

	public static AwardType publishGuildType
	{
		get
		{
			// Uses the rank 1 entry as the type for the whole table. The indexer throws if the
			// table has no rank 1, as happens before the first weekly reply.
			return _clubWeekRankRewards[1].awardType;
		}
	}

	public static DateTime clubWeekExpireTime
	{
		get
		{
			return _clubRankWeekExpireTime;
		}
	}

	/// <summary>
	/// Returns null rather than an empty enumerator when the stored list is null.
	/// </summary>
	public static IEnumerator<GuildInfo> GetClubTopRankIterator ()
	{
		if (_clubTotalTopRankList == null)
			return null;
		return _clubTotalTopRankList.GetEnumerator ();
	}

	public static IEnumerator<GuildInfo> GetClubNeighborRank ()
	{
		if (_clubTotalNeighborRank == null)
			return null;
		return _clubTotalNeighborRank.GetEnumerator ();
	}
	
	#endregion

	#region Player

	//setdata
	public static bool hasAwardUser
	{
		get
		{
			// Set by the weekly player reply and cleared by either collect or exit.
			return _userSortAward != null;
		}
	}
	
	public static UserSortAward userSortAward
	{
		get
		{
			return _userSortAward;
		}
	}
	
	private static DateTime _playerRankWeekExpireTime;

	public static DateTime playerWeekExpireTime
	{
		get
		{
			return _playerRankWeekExpireTime;
		}
	}
	
	//data
	[NonSerialized]
	private static int _playWeekPlace = 0;
	/// <summary>
	/// The player's place in the weekly lists, written by RefreshPlayerRankWeek.
	/// </summary>
	public static int playWeekPlace
	{
		get
		{
			return _playWeekPlace;
		}
		set
		{
			_playWeekPlace = value;
		}
	}
	[NonSerialized]
	private static int _playTopPlace = 0;
	/// <summary>
	/// Filled from the weekly reply's userPlace, not from the top-ranking request.
	/// </summary>
	public static int playTopPlace
	{
		get
		{
			return _playTopPlace;
		}
		set
		{
			_playTopPlace = value;
		}
	}
	private static List<UserRankBean> _playerWeekTopRankList = new List<UserRankBean> ();
	private static List<UserRankBean> _playerWeekNeighborRank = new List<UserRankBean> ();
	/// <summary>
	/// Keyed by rank and read by GetPlayerAward and userSortAwardType; it starts empty and is
	/// replaced by each weekly player reply.
	/// </summary>
	[NonSerialized]
	private static Dictionary<int,LeagueAward> _playerWeekRankRewards = new Dictionary<int, LeagueAward>();
	
	//events
	public static event Action<List<UserRankBean>, List<UserRankBean>> delegateOnPlayerRankWeekUpdate;
	public static event Action<List<UserRankBean>> delegateOnPlayerRankTopUpdate;
	private static UserSortAward _userSortAward = null;
	
	//functions	//refresh
	public static void RefreshPlayerRankWeek (Action ab = null)
	{
		Action a = ab;
		DRNetwork.RequestUserWeeklyRank(delegate(ResponseGetUserWeeklyRank response) {
			_userSortAward = response.placeaward;
			_playerWeekRankRewards = response.clubSortAwards;
			playTopPlace = response.userPlace;
			_playerRankWeekExpireTime = DateTime.Now + TimeSpan.FromSeconds((double)response.remainTime);
			// The neighbour list is sorted but keeps the server's ranks; finding the player there
			// sets playWeekPlace to that server rank.
			if (response.othersUserList != null)
			{
				response.othersUserList.Sort(UserComparation);
				for (int i = 0; i < response.othersUserList.Count; i++)
				{   
					if(response.othersUserList[i].userSortBean.UserID == UserProfile.userID)
					{
						playWeekPlace = response.othersUserList[i].rank;
						break;
					}
				}
			}
			// The top list is then renumbered 1, 2, 3 and so on after sorting. If the player
			// appears here too, this later match overwrites the place taken from the neighbour
			// list. Unlike the club version, this runs whether or not anyone listens.
			response.userList.Sort(UserComparation);
			for (int i = 0; i < response.userList.Count; i++)
			{
				response.userList [i].rank = i + 1;
				if(response.userList[i].userSortBean.UserID == UserProfile.userID)
				{
					playWeekPlace = response.userList[i].rank;
				}
			}
            if(delegateOnPlayerRankWeekUpdate != null)
			    delegateOnPlayerRankWeekUpdate(response.userList, response.othersUserList);
			if (a != null)
				a();
		});
	}
	public static void RefreshPlayerRankTop (Action action = null)
	{
		Action ab = action;
		DRNetwork.RequestUserRank(delegate(ResponseGetUserRank response) {
			// Sorting and renumbering happen only when there is a listener, and the list is not
			// stored, so without listeners only the callback runs.
			if (delegateOnPlayerRankTopUpdate != null)
			{
				response.usersort_list.Sort(UserComparation);
				for (int i = 0; i < response.usersort_list.Count; i++)
				{
					response.usersort_list [i].rank = i + 1;
				}
				delegateOnPlayerRankTopUpdate(response.usersort_list);
			}
			if (ab != null)
				ab();
		});
	}

	/// <summary>
	/// Clears the pending award and takes the dice counts from the reply; nothing else in the
	/// profile changes here. The callback is invoked without a null check.
	/// </summary>
	public static void CollectPlayerWeeklyAward (Action a)
	{
		Action action = a;
		DialogManager.ShowNetworking();
		DRNetwork.RequestCollectUserWeeklyAward(true, delegate(ResponseCollectUserSortAward response) {
			DialogManager.HideNetworking();
			_userSortAward = null;
			UserProfile.freeDice = response.freeDice;
			UserProfile.diceNum = response.diceNum;
			action();
		});
	}

	/// <summary>
	/// Same request with the flag false: the pending award is cleared, but the reply's dice are not
	/// applied.
	/// </summary>
	public static void ExitPlayerWeeklyAward (Action action)
	{
		Action a = action;
		DialogManager.ShowNetworking();
		DRNetwork.RequestCollectUserWeeklyAward(false, delegate(ResponseCollectUserSortAward response) {
			DialogManager.HideNetworking();
			_userSortAward = null;
			a();
		});
	}

	/// <summary>
	/// Rank 0 and ranks missing from the table both give 0.
	/// </summary>
	public static int GetPlayerAward (int rank)
	{
		if(rank == 0)
		{
			return 0;
		}
		if (!_playerWeekRankRewards.ContainsKey(rank))
		{
			return 0;
		}
		return _playerWeekRankRewards[rank].awardnum;
	}

	public static AwardType userSortAwardType
	{
		get
		{
			// Throws if the table has no rank 1 entry, as happens before any weekly player reply
			// has arrived.
			return _playerWeekRankRewards[1].awardType;
		}
	}
	
	/// <summary>
	/// Sorts by total descending, then by the existing rank ascending. In the weekly refresh this
	/// tie-break uses the server's ranks, before they are renumbered.
	/// </summary>
	private static int UserComparation (UserRankBean a, UserRankBean b)
	{
		int _result = -a.total.CompareTo(b.total);
		if (_result == 0)
			_result = a.rank.CompareTo(b.rank);
		return _result;
	}
    #endregion
}
