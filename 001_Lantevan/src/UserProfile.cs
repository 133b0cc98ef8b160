using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// The player's own state: filled from the game-init answer and kept up to date by later answers.
/// Setters that change what the garage shows raise the matching delegate* event.
/// </summary>
public class UserProfile
{
	/// <summary>
	/// Price multipliers and best race times. Times are in milliseconds; 0 means no record yet.
	/// </summary>
	public static UserProfile instance = new UserProfile();

	public double PriceModify = 1;
	public double GoldPriceModify = 1;
	public double RefreshGoldByMillSecond;
	public int bestTimeTo60;
	public int bestTimeTo100;
	public int bestQuarterMileTime;
	public int bestHalfMileTime;
	public float bestQuarterMileFinishSpeed;
	public float bestHalfMileFinishSpeed;

	public int totalRaceRan
	{
		get { return raceRecord.raceCount; }
	}

	public int championRan
	{
		get { return raceRecord.raceWinCount; }
	}

	public static event Action<int> delegateGoldUpdated;
	public static event Action<int> delegateDollorUpdated;
	public static event Action<int> delegateOnPhysicalStrengthChanged;
	public static event Action<int> delegateOnVIPLevelUpdate;
	public static event Action<TimeSpan> delegateOnVIPEndTimeUpdate;
	public static event Action<string> delegateOnNameChange;
	public static event Action<int> delegateOnAvatarChange;

	public static int userID;
	public static string customAvatarVersion;
	public static long CacheDate;
	public static string FUID;
	public static int Charm;
	public static bool firstLogin;
	public static bool Test;
	public static bool isPurchased;
	public static bool isLoginFacebook;
	public static bool isLoginGooglePlus;
	public static bool likeFlag;
	public static bool hasFollowed;
	public static bool hasRate;
	public static bool hasUploadedPhoto;
	public static int fbBonus;
	public static string redeemCode;
	public static int maxFriendsCount;
	public static int clubScore;
	public static int clubRank;
	public static bool isKing;
	public static int CarDesignVersion;
	public static int freeDice;
	public static int diceNum;
	public static int tokens;
	public static int LadderLevel;
	public static int LadderScore;
	public static int LadderInfo;
	public static int Season;

	/// <summary>
	/// The car and hearts the daily-rank answers last sent back.
	/// </summary>
	public static CarInfo m_nowCarProfile;
	public static int m_heartInfo;

	/// <summary>
	/// The phone carrier named on price dialogs, with its logo; none on this build.
	/// </summary>
	public static string VisibleCarrierName;
	public static string VisibleCarrierPath;

	public static bool HasReceivedLoginReward;
	public static int Day;

	public static int TrainingLevel;
	public static int TrainingRace;

	public static int UserLevel;
	public static int Exp;
	public static int GloryLevel;
	public static int vipLevel;

	public static Achievement raceRecord = new Achievement();
	public static CarProfile CurrentCar;

	static string _nickname;
	static int _avatarID;
	static int _glory;
	static int _gold;
	static int _dollar;
	static DateTime _vipEndTime = DateTime.MinValue;

	static int _fuel;
	static int _maxFuel;
	static bool _unlimitedFuel;
	static int _fuelRecoverPeriod;
	static DateTime _nextFuelTime;

	/// <summary>
	/// Takes the player's state from the game-init answer. The garage must be filled first, since
	/// the current car is looked up in it.
	/// </summary>
	public static void Init(ResponseInit response)
	{
		UserInfo user = response.User;
		userID = user.userId;
		_nickname = user.nickname;
		_avatarID = user.avatalType;
		customAvatarVersion = user.avatarPicVersion;
		FUID = user.fuid;
		Charm = user.charm;
		firstLogin = user.firstLogin;
		UserLevel = user.level;
		Exp = user.exp;
		_glory = user.glory;
		GloryLevel = user.gloryLevel;
		_gold = user.gold;
		_dollar = user.dollar;
		vipLevel = user.vipLevel;
		_vipEndTime = DateTime.Now + TimeSpan.FromSeconds(user.vipRemainSeconds);
		HasReceivedLoginReward = user.loginRewardCollected;
		Day = user.loginDay;
		isPurchased = user.isPurchased;
		maxFriendsCount = user.friendsCountMax;
		if (user.race_record != null)
		{
			raceRecord = user.race_record;
		}
		// The server sends no multiplier as 0, which means full price.
		instance.PriceModify = user.priceModify > 0 ? user.priceModify : 1;
		instance.GoldPriceModify = user.goldPriceModify > 0 ? user.goldPriceModify : 1;
		if (response.ServerGameData != null)
		{
			instance.RefreshGoldByMillSecond = response.ServerGameData.TimeGoldRatio;
		}

		_fuel = user.oil;
		_maxFuel = user.oilMax;
		_unlimitedFuel = user.unlimitedOil;
		_fuelRecoverPeriod = response.OilRecoverPeriod;
		_nextFuelTime = DateTime.Now + TimeSpan.FromSeconds(response.OilRemainRecoverTime);

		if (response.Training != null)
		{
			TrainingLevel = response.Training.TrainingNPC.LvOrder;
			TrainingRace = response.Training.Race.LvRace % 4;
		}

		CurrentCar = GarageProfile.FindCarByUUID(user.mainCarGuid);
		if (CurrentCar == null)
		{
			CurrentCar = GarageProfile.FindBestCar();
		}
	}

	#region name and avatar
	public static string nickname
	{
		get { return _nickname; }
		set
		{
			if (_nickname == value) return;
			_nickname = value;
			if (delegateOnNameChange != null) delegateOnNameChange(value);
		}
	}

	public static int avatarID
	{
		get { return _avatarID; }
		set
		{
			if (_avatarID == value) return;
			_avatarID = value;
			ForceNotifyAvatarChange();
		}
	}

	/// <summary>
	/// Tells listeners to reload the avatar, also when only the uploaded picture changed.
	/// </summary>
	public static void ForceNotifyAvatarChange()
	{
		if (delegateOnAvatarChange != null) delegateOnAvatarChange(_avatarID);
	}
	#endregion

	#region money
	public static int Gold
	{
		get { return _gold; }
		set
		{
			if (_gold == value) return;
			_gold = value;
			if (delegateGoldUpdated != null) delegateGoldUpdated(value);
		}
	}

	public static int Dollar
	{
		get { return _dollar; }
		set
		{
			if (_dollar == value) return;
			_dollar = value;
			if (delegateDollorUpdated != null) delegateDollorUpdated(value);
		}
	}

	public static TextureRegion DollarCurrencyRegion
	{
		get { return CommonAssetManager.LoadImage(R.UICommons_Regions.icon_dollor); }
	}

	public static TextureRegion GoldCurrencyRegion
	{
		get { return CommonAssetManager.LoadImage(R.UICommons_Regions.icon_gold); }
	}
	#endregion

	#region level, exp and glory
	/// <summary>
	/// Exp counts within the current level: each level-up takes that level's cost from it. At the
	/// top level the table has no cost and exp just grows.
	/// </summary>
	public static void AddExp(int exp)
	{
		Exp += exp;
		int need = LevelAndGloryData.GetUpgradeExp(UserLevel);
		while (need > 0 && Exp >= need)
		{
			Exp -= need;
			UserLevel++;
			need = LevelAndGloryData.GetUpgradeExp(UserLevel);
		}
	}

	public static int Glory
	{
		get { return _glory; }
		set
		{
			_glory = value;
			GloryLevel = LevelAndGloryData.indexGloryLevel(value);
		}
	}

	public static bool IsTierUnlocked(int tier)
	{
		return UserLevel >= LevelAndGloryData.GetTierUnlockLevel(tier);
	}

	public static int CompletedTrainingNum
	{
		get { return TrainingLevel * 4 + TrainingRace; }
	}
	#endregion

	#region fuel
	/// <summary>
	/// Fuel comes back one unit per recover period while the tank is below its capacity; the
	/// count is brought up to date each frame (RestoreFuel) and whenever it is read.
	/// </summary>
	public static int FuelCount
	{
		get
		{
			RestoreFuel();
			return _fuel;
		}
		set
		{
			RestoreFuel();
			if (_fuel >= _maxFuel && value < _maxFuel)
			{
				_nextFuelTime = DateTime.Now + TimeSpan.FromSeconds(_fuelRecoverPeriod);
			}
			if (_fuel == value) return;
			_fuel = value;
			if (delegateOnPhysicalStrengthChanged != null) delegateOnPhysicalStrengthChanged(value);
		}
	}

	public static int MaxFuelTank
	{
		get { return _maxFuel; }
	}

	public static bool HaveUnlimitedGas
	{
		get { return _unlimitedFuel; }
	}

	/// <summary>
	/// Seconds until the next unit of fuel; 0 with a full tank.
	/// </summary>
	public static int GasRestoreSeconds
	{
		get
		{
			RestoreFuel();
			if (_fuel >= _maxFuel) return 0;
			return Mathf.Max(0, Mathf.CeilToInt((float)(_nextFuelTime - DateTime.Now).TotalSeconds));
		}
	}

	public static void RestoreFuel()
	{
		if (_fuel >= _maxFuel || _fuelRecoverPeriod <= 0) return;
		int before = _fuel;
		DateTime now = DateTime.Now;
		while (_fuel < _maxFuel && now >= _nextFuelTime)
		{
			_fuel++;
			_nextFuelTime += TimeSpan.FromSeconds(_fuelRecoverPeriod);
		}
		if (_fuel != before && delegateOnPhysicalStrengthChanged != null) delegateOnPhysicalStrengthChanged(_fuel);
	}

	/// <summary>
	/// True when the tank is empty: the fuel dialog is shown and the race must not start.
	/// </summary>
	public static bool CheckIsFuelEnoughOrPopDialog()
	{
		if (HaveUnlimitedGas || FuelCount > 0) return false;
		DialogManager.LoadGasDialog();
		return true;
	}
	#endregion

	#region vip
	public static bool IsVip
	{
		get { return _vipEndTime > DateTime.Now; }
	}

	public static DateTime VipEndTime
	{
		get { return _vipEndTime; }
	}

	public static TimeSpan VIPRemain
	{
		get { return IsVip ? _vipEndTime - DateTime.Now : TimeSpan.Zero; }
	}

	/// <summary>
	/// Whole days left, a started day counting as one.
	/// </summary>
	public static int VIPRestTime
	{
		get { return (int)Math.Ceiling(VIPRemain.TotalDays); }
	}

	public static void UpdateVIPRemain(TimeSpan remain)
	{
		_vipEndTime = DateTime.Now + remain;
		if (delegateOnVIPEndTimeUpdate != null) delegateOnVIPEndTimeUpdate(remain);
	}

	public static void UpdateVIPLevel(int oldLevel, int newLevel)
	{
		vipLevel = newLevel;
		if (oldLevel != newLevel && delegateOnVIPLevelUpdate != null) delegateOnVIPLevelUpdate(newLevel);
	}
	#endregion

	#region cars and records
	/// <summary>
	/// Asks the server to make the car the main one; the profile switches only when it agrees.
	/// </summary>
	public static void EquipCar(CarProfile car, Action onDone)
	{
		if (car == null) return;
		DialogManager.ShowNetworking();
		DRNetwork.RequestChangeMainCar(car.car_profile_id, response =>
		{
			DialogManager.HideNetworking();
			CurrentCar = car;
			if (onDone != null) onDone();
		});
	}

	public static float winRate
	{
		get
		{
			// No races yet shows as a full win rate, as for other players.
			if (raceRecord.raceCount == 0) return 1f;
			return raceRecord.raceWinCount * 1f / raceRecord.raceCount;
		}
	}

	/// <summary>
	/// Each Compare* returns true for a new best and keeps it; a lower time is better.
	/// </summary>
	public static bool CompareTimeTo60(int milliseconds)
	{
		return KeepLowerTime(ref instance.bestTimeTo60, milliseconds);
	}

	public static bool CompareTimeTo100(int milliseconds)
	{
		return KeepLowerTime(ref instance.bestTimeTo100, milliseconds);
	}

	public static bool CompareForthMileTime(int milliseconds)
	{
		return KeepLowerTime(ref instance.bestQuarterMileTime, milliseconds);
	}

	public static bool CompareHalfMileTime(int milliseconds)
	{
		return KeepLowerTime(ref instance.bestHalfMileTime, milliseconds);
	}

	public static bool CompareForthMileFinishSpeed(float speed)
	{
		return KeepHigherSpeed(ref instance.bestQuarterMileFinishSpeed, speed);
	}

	public static bool CompareHalfMileFinishSpeed(float speed)
	{
		return KeepHigherSpeed(ref instance.bestHalfMileFinishSpeed, speed);
	}

	static bool KeepLowerTime(ref int best, int time)
	{
		if (time <= 0 || (best > 0 && time >= best)) return false;
		best = time;
		return true;
	}

	static bool KeepHigherSpeed(ref float best, float speed)
	{
		if (speed <= best) return false;
		best = speed;
		return true;
	}
	#endregion
}
