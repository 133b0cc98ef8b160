/*
 * Keeps economy figures from the server's game data in static fields: Init copies a ServerGameData
 * into them and every getter then returns the stored value. Until Init runs they hold their field
 * defaults: 1 for the discount and gold rates, 0 for the cash rate and the rest, an empty award
 * list and no spread data. Calling Init again overwrites every field it sets.
 */
using UnityEngine; 
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.GameData;

public class EconomyData {
	

	static int keepLoginAward;
	static int keepLoginDay;
	static int keepLoginTotalDay;
	static List<Award> keepLoginAwardList=new List<Award>();
	static int energyCurrency;
	static int timeout;
	static int energyRecoverValue=0;
	static int energyRecoverSeconds;
	static int maxEnergyCurrency;
	
	static float exchange_rate=1;
	static double cashExchange_rate;
	static double goldExchange_rate=1;
	public static void Init (ServerGameData data)
	{
		keepLoginAward = data.DailyAwardLastDayGlory;
		keepLoginDay = data.sequence_sign_in;
		keepLoginTotalDay = data.total_sign_in_count;
		credit=data.credits;
		keepLoginAwardList=data.DailyAward;
		energyCurrency=data.energy_info.current;
		timeout=data.energy_info.full_time;
		energyRecoverSeconds=data.energy_info.refresh_seconds;
		maxEnergyCurrency=data.energy_info.amount;
		energyRecoverValue=data.energy_info.recover_value;
		// discount arrives as a percentage, so 80 becomes the factor 0.8 that
		// during_race_exchangeRate returns.
		exchange_rate=data.discount/100f;
		cashExchange_rate=data.cash;
		goldExchange_rate=data.gold;
		fuelPrice=data.BuyPowerCost;
		clubPrice=data.CreateGuildCost;
		avatarPrice=data.CustomAvatarCost;
		licensePrice=data.PlateCost;
		vungleRate=data.VunglePercent/100f;
		// RankAwardPercent is stored as sent, without the division by 100 used for the two
		// percentages above.
		rankHitRate=data.RankAwardPercent;
		spread=data.SpreadData;
	}
	
	static int fuelPrice;
	static int clubPrice;
	static int avatarPrice;
	static int licensePrice;
	static float vungleRate;
	static double rankHitRate;
	static SpreadData spread;
	
	// Gold prices of a fuel fill, a new club, a custom avatar and a licence plate.
	public static int BuyFuelPrice
	{
		get { return fuelPrice; }
	}
	
	public static int CreateClubPrice
	{
		get { return clubPrice; }
	}
	
	public static int CustomAvatarPrice
	{
		get { return avatarPrice; }
	}
	
	public static int BuyLicenseCost
	{
		get { return licensePrice; }
	}
	
	/// <summary>
	/// Share of video ads that go to Vungle; the server sends a percentage, 30 becomes 0.3.
	/// </summary>
	public static float AppVunglevideoRate
	{
		get { return vungleRate; }
	}
	
	public static double DailyRankHitRatefactor
	{
		get { return rankHitRate; }
	}
	
	// Gold for binding Facebook or Google+, liking and following us, and rating the game; 0
	// before Init or when the server sends no spread data.
	public static int FacebookBinding
	{
		get { return spread == null ? 0 : spread.FacebookBindGold; }
	}
	
	public static int GooglePlusBinding
	{
		get { return spread == null ? 0 : spread.GooglePlusGold; }
	}
	
	public static int LikeUs
	{
		get { return spread == null ? 0 : spread.FacebookLikeGold; }
	}
	
	public static int FollowUs
	{
		get { return spread == null ? 0 : spread.TwitterFollowGold; }
	}
	
	public static int RateGameCount
	{
		get { return spread == null ? 0 : spread.RateGameGold; }
	}
	
	public static double R2GExchangeRate
	{
		get
		{
			return goldExchange_rate;
		}
		
	}
	
	public static double R2CExchangeRate
	{
		get
		{
			return cashExchange_rate;
		}
	}
	
	//return null when day is invalid
	public static Award GetKeepLoginAward (int day)
	{
		// A null list and any day outside 0 to Count-1 both give null; with seven awards, days 0
		// to 6 are valid and day 7 returns null.
		if(keepLoginAwardList==null)
		{
			return null;
		}
		if(day<0||day>keepLoginAwardList.Count-1)
		{
			return null;
		}
		return keepLoginAwardList[day];
	}
	
	public static float during_race_exchangeRate{
		get
		{
			return exchange_rate;
		}
	}
	
	public static int keep_login_award{
		get
		{
			return keepLoginAward;
		}
	}
	
	public static int keep_login_day{
		get
		{
			return keepLoginDay;
		}
	}
	
	public static int keep_login_total_day
	{
		get
		{
			return keepLoginTotalDay;
		}
	}
	
	public static int energy_current{
		get
		{
			return energyCurrency;
		}
	}
	
	public static int max_energy
	{
		get
		{
			return maxEnergyCurrency;
		}
	}
	
	public static int timeout_energy{
		get
		{
			return timeout;
		}
	}
	
	public static int energyRecover{
		get
		{
			return energyRecoverValue;
		}
	}
	
	public static int energyRecoverSec
	{
		get
		{
			return energyRecoverSeconds;
		}
	}
	
	static int credit=0;
	public static int credits
	{
		get	
		{
			return credit;
		}
		private set
		{
			// Init writes the credit field directly, so this private setter is not the path by
			// which credits change.
			credit=value;
		}
	}
}
