/*
 * Turns gameplay, shop, purchase and social actions into named analytics events and sends each one
 * to several trackers. Most public methods start from CreateUserSegment, which takes a snapshot of
 * the player's level, glory, paid flag, VIP level and equipped car. They then add their own string
 * fields and pass the dictionary to postEvent. postEvent always sends to Apsalar and FTCountly,
 * and also to Countly when asked. The class keeps no state, so events can be logged in any order.
 * Each call reads UserProfile and GarageController at the moment it runs.
 */
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.JallaBex.Protocol.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every member is static and no fields exist, so callers go through the class name and never need
/// an instance.
/// </summary>
public class DataAnalysis
{
    // Use this for initialization
    public DataAnalysis()
    {
    }

    /// <summary>
    /// Apsalar.SendEvent is called with a Dictionary&lt;string, object&gt;, so the string
    /// segmentation is copied key by key into a new dictionary of that type before sending.
    /// </summary>
    private static void PostApsalar(string key, Dictionary<string, string> segmentation)
    {
        Dictionary<string, object> segmentation2 = new Dictionary<string, object>();
        foreach (var segment in segmentation.Keys)
        {
            segmentation2.Add(segment, segmentation[segment]);
        }
        Apsalar.SendEvent(segmentation2, key);
    }

    /// <summary>
    /// Fans one event out to the trackers. Apsalar and FTCountly always receive it; Countly
    /// receives it only when needPostCountly is true. count defaults to 1, and sum is attached only
    /// when it is nonzero, so a zero sum leaves Sum unset on both events.
    /// </summary>
    private static void postEvent(string key, Dictionary<string, string> segmentation, bool needPostCountly = false, int count = 1, double sum = 0)
    {
        PostApsalar(key, segmentation);

        FTCountlyEvent ftCountlyEvent = new FTCountlyEvent();
        ftCountlyEvent.Key = key;
        // The same dictionary object is assigned here and to the Countly event below, so callers
        // should not change it while the events may still be in use.
        ftCountlyEvent.Segmentation = segmentation;
        ftCountlyEvent.Count = count;
        if (sum != 0)
        {
            ftCountlyEvent.Sum = sum;
        }

        FTCountly.Instance.PostEvent(ftCountlyEvent);

        // Only milestone, IAP and offerwall events set this flag. Every other event reaches only
        // the first two trackers.
        if (needPostCountly)
        {
            CountlyEvent countlyEvent = new CountlyEvent();
            countlyEvent.Key = key;
            countlyEvent.Segmentation = segmentation;
            countlyEvent.Count = count;
            if (sum != 0)
            {
                countlyEvent.Sum = sum;
            }

            Countly.Instance.PostEvent(countlyEvent);
        }
    }

    /// <summary>
    /// Builds the five common fields used by most events. Any field a caller adds later must use a
    /// different key, because Dictionary.Add throws on a duplicate.
    /// </summary>
    private static Dictionary<string, string> CreateUserSegment()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("userLevel", UserProfile.UserLevel.ToString());
        dictionary.Add("gloryLevel", UserProfile.GloryLevel.ToString());
        dictionary.Add("isPaidUser", UserProfile.isPurchased.ToString());
        dictionary.Add("vipLevel", UserProfile.vipLevel.ToString());

        // -1 marks "no car equipped", so the field is always present even when
        // UserProfile.CurrentCar is null.
        int currentEquipedCarID = -1;
        if (UserProfile.CurrentCar != null)
        {
            currentEquipedCarID = UserProfile.CurrentCar.car_id;
        }

        dictionary.Add("currentEquipedCarT", currentEquipedCarID.ToString());
        return dictionary;
    }

    #region

    /// <summary>
    /// Milestone events carry no user segment (LowMemory carries only the device model) and are
    /// always sent to all three trackers.
    /// </summary>
    public static void LogLowMemory()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("device", SystemInfo.deviceModel);
        postEvent("LowMemory", dictionary, true);
    }

    public static void LogCompleteFirstUpgrade()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        postEvent("CompleteFirstUpgrade", dictionary, true);
    }

    public static void LogCompleteFirstRace()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        postEvent("CompleteFirstRace", dictionary, true);
    }

    public static void LogCompleteEditProfile()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        postEvent("CompleteEditProfile", dictionary, true);
    }

    public static void LogCompleteBuyCar()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        postEvent("CompleteBuyCar", dictionary, true);
    }

    public static void LogCompleteAssetDownload()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        postEvent("CompleteAssetDownload", dictionary, true);
    }

    public static void LogStartAssetDownload()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        postEvent("StartAssetDownload", dictionary, true);
    }

    public static void LogNewUser()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        postEvent("NewUser", dictionary, true);
    }

    public static void CompleteTutorial()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        postEvent("CompleteTutorial", dictionary, true);
    }

    /// <summary>
    /// Builds the key from the stage number, so stage 3 sends "PassCareer3" with empty
    /// segmentation, also to Countly.
    /// </summary>
    public static void PassCareer(int stage)
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        postEvent("PassCareer" + stage, dictionary, true);
    }

    #endregion


    #region

    /// <summary>
    /// discount is written in "E1" exponential format, so 0.25 becomes "2.5E-001" under the current
    /// culture's decimal separator.
    /// </summary>
    public static void LogBuyCar(CarDataObject carTemplateBean, bool isBuyByCash, double discount)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("buyCarName", carTemplateBean.ShortNameString);
        dictionary.Add("buyCarT", carTemplateBean.carId.ToString());
        dictionary.Add("purchaseType", isBuyByCash ? "cash" : "gold");
        dictionary.Add("discount", discount.ToString("E1"));
        postEvent("BuyCar", dictionary);
    }

    /// <summary>
    /// The car name comes from GarageController.MyCarProfile, not from the equipped car recorded in
    /// the segment.
    /// </summary>
    public static void LogBuyDecal(int decalID, bool isFree, bool isBuyByCash, double discount)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("carName", GarageController.MyCarProfile.car_name);
        dictionary.Add("decalID", decalID.ToString());
        // isFree is checked first, so a free item reports "free" whatever isBuyByCash says.
        // Otherwise true gives "cash" and false gives "gold".
        dictionary.Add("purchaseType", isFree ? "free" : (isBuyByCash ? "cash" : "gold"));
        dictionary.Add("discount", discount.ToString("E1"));
        postEvent("BuyDecal", dictionary);
    }

    public static void LogBuyPaint(UnityEngine.Color color, bool isFree, bool isBuyByCash, float discount)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("carName", GarageController.MyCarProfile.car_name);
        // Unity's Color text form lists the RGBA components, so the paint field holds that string,
        // not a color name.
        dictionary.Add("paintColor", color.ToString());
        dictionary.Add("purchaseType", isFree ? "free" : (isBuyByCash ? "cash" : "gold"));
        dictionary.Add("discount", discount.ToString("E1"));
        postEvent("BuyPaint", dictionary);
    }

    public static void LogBuyPlate()
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("carName", GarageController.MyCarProfile.car_name);
        postEvent("BuyPlate", dictionary);
    }

    /// <summary>
    /// The remaining time is not sent raw. GetTimeZone maps it to a coarse bucket label.
    /// </summary>
    public static void LogDeliverCar(CarDataObject carTemplateBean, int time)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("deliverCarName", carTemplateBean.ShortNameString);
        dictionary.Add("deliverCarT", carTemplateBean.carId.ToString());
        dictionary.Add("restTime", GetTimeZone(time));
        postEvent("DeliverCar", dictionary);
    }


    public static void LogUpgradeCar(CarAssembly assemblyType, int assemblyLevel)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("carName", GarageController.MyCarProfile.car_name);
        dictionary.Add("assembly", assemblyType.ToString());
        dictionary.Add("assemblyLevel", assemblyLevel.ToString());
        // Sums the level of every assembly on the garage car, so levels [2, 3, 1] report "6".
        dictionary.Add("totalAssemblyLevel", GetTotalAssemblyLevel(GarageController.MyCarProfile).ToString());
        postEvent("UpgradeCar", dictionary);
    }

    public static void LogDeliverUpgrade(CarAssembly carAssemblyType, int time)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("carName", GarageController.MyCarProfile.car_name);
        dictionary.Add("assembly", carAssemblyType.ToString());
        dictionary.Add("restTime", GetTimeZone(time));
        postEvent("DeliverUpgrade", dictionary);
    }





    #endregion

    #region

    /// <summary>
    /// The tool type is sent as its integer value, with no name lookup.
    /// </summary>
    public static void LogMasterTools(int toolType)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("carName", GarageController.MyCarProfile.car_name);
        dictionary.Add("itemType", toolType.ToString());
        postEvent("UseMasterTool", dictionary);
    }

    /// <summary>
    /// Packs the five usage flags into one string, one character each, in the fixed order ECU,
    /// NitroCapacity, Fuel, Wheel, Nitro10. Using only ECU and Fuel gives "10100". Readers of the
    /// data rely on this position order.
    /// </summary>
    public static void LogUseProps(ToolsInfo toolsInfo)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        string items = string.Empty;
        items += (toolsInfo.Use_ECU ? "1" : "0");
        items += (toolsInfo.Use_NitroCapacity ? "1" : "0");
        items += (toolsInfo.Use_Fuel ? "1" : "0");
        items += (toolsInfo.Use_Wheel ? "1" : "0");
        items += (toolsInfo.Use_Nitro10 ? "1" : "0");
        dictionary.Add("items", items);
        dictionary.Add("Count", toolsInfo.Count.ToString());
        postEvent("UseProps", dictionary);
    }

    #endregion

    #region

    /// <summary>
    /// The car name is resolved through GameConfig.FindCarByID from the gift's CarID, so that ID
    /// must match a known car.
    /// </summary>
    public static void LogBuyGift(GiftPackageBean giftInfoBean)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("GiftID", giftInfoBean.GiftID.ToString());
        dictionary.Add("CarName", GameConfig.FindCarByID(giftInfoBean.CarID).ShortNameString);
        postEvent("BuyGift", dictionary);
    }

    public static void LogBuyVIP(VipToolInfo vipInfoBean)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("ItemID", vipInfoBean.VipToolID.ToString());
        postEvent("BuyVIP", dictionary);
    }

    public static void LogBuyGas()
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        postEvent("BuyGas", dictionary);
    }

    /// <summary>
    /// Sends two events: "PassCareer" with the user segment and the stage as a field, then through
    /// PassCareer a stage-suffixed key with no segment that also goes to Countly.
    /// </summary>
    public static void LogPassCareer(int currentStage)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("careerStage", currentStage.ToString());
        postEvent("PassCareer", dictionary);

        PassCareer(currentStage);
    }

    public static void LogJoinRace(RacingType type, string eventName, int eventId)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("raceType", type.ToString());
        dictionary.Add("raceName", eventName);
        dictionary.Add("raceT", eventId.ToString());
        postEvent("JoinRace", dictionary);
    }

    public static void LogCreateClub(bool isVIP)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("createType", isVIP ? "VIP" : "Gold");
        postEvent("CreateClub", dictionary);
    }

    public static void LogWatchVideoAD()
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        postEvent("WatchVideo", dictionary);
    }

    public static void LogFinishDailyTask()
    {

    }

    public static void LogFinishVIPTask()
    {

    }

    public static void LogFinishRandomTask()
    {

    }

    public static void LogFinishMainTask()
    {

    }

    /// <summary>
    /// "additional" is formatted with "f2", so 0.5 becomes "0.50". The same five item fields are
    /// built in LogCompleteIAP and LogFailedAIP.
    /// </summary>
    public static void LogStartIAP(IAPItem item)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("Type", item.Type.ToString());
        dictionary.Add("isHot", item.IsHot.ToString());
        dictionary.Add("isBestValue", item.IsBestValue.ToString());
        dictionary.Add("id", item.googlePlayId);
        dictionary.Add("additional", item.Additional.ToString("f2"));
        postEvent("StartIAP", dictionary, true);
    }

    public static void LogCompleteIAP(IAPItem itemID)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("Type", itemID.Type.ToString());
        dictionary.Add("isHot", itemID.IsHot.ToString());
        dictionary.Add("isBestValue", itemID.IsBestValue.ToString());
        dictionary.Add("id", itemID.googlePlayId);
        dictionary.Add("additional", itemID.Additional.ToString("f2"));
        // The item price becomes the event sum, so a price of 0 leaves Sum unset in postEvent.
        postEvent("CompleteIAP", dictionary, true, count: 1, sum: itemID.Price);

        // A further Apsalar-only event carries the price in its key. A price of 4.99 gives
        // "CompleteIAP_4.99", while the other trackers get the plain "CompleteIAP" key above.
        PostApsalar("CompleteIAP_" + itemID.Price.ToString("0.00"), dictionary);
        // Reports the sale with the price as a two-decimal string and a fixed "USD" currency code.
        ADXAndroidPlugin.GetAdXConnectEventInstance("Sale", itemID.Price.ToString("0.00"), "USD");
    }

    /// <summary>
    /// item may be null, for example when a failure comes before an item is known. The event then
    /// holds only the user segment and the reason.
    /// </summary>
    public static void LogFailedAIP(IAPItem item, string reason)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        if (item != null)
        {
            dictionary.Add("Type", item.Type.ToString());
            dictionary.Add("isHot", item.IsHot.ToString());
            dictionary.Add("isBestValue", item.IsBestValue.ToString());
            dictionary.Add("id", item.googlePlayId);
            dictionary.Add("additional", item.Additional.ToString("f2"));
        }
        dictionary.Add("reason", reason);
        postEvent("FailedIAP", dictionary, true);
    }

    public static void LogIntoShop(string from)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("from", from);
        postEvent("IntoShop", dictionary);
    }

    public static void LogIntoIAPPage(string from)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("from", from);
        postEvent("IntoIAPPAge", dictionary);
    }

    public static void LogIntoGiftPage(string from)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("from", from);
        postEvent("IntoGiftPage", dictionary);
    }

    public static void LogIntoVIPPage()
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        postEvent("IntoVIPPage", dictionary);
    }

    public static void LogIntoOfferwallPage()
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        postEvent("IntoOffwallPage", dictionary);
    }

    /// <summary>
    /// Offerwall start and completion are sent to Countly as well. The type is sent as its enum
    /// name.
    /// </summary>
    public static void LogStartOfferwall(OfferwallType type)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("type", type.ToString());
        postEvent("StartOfferWall", dictionary, true);
    }

    public static void LogCompleteOfferWall(OfferwallType ty)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("type", ty.ToString());
        postEvent("CompleteOfferwall", dictionary, true);
    }
    #endregion

    #region misc
    /// <summary>
    /// The share type string is stored as given, with no validation.
    /// </summary>
    public static void LogShareFacebook(string type)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("type", type);
        postEvent("ShareFacebook", dictionary);
    }

    public static void LogInviteFacebook()
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        postEvent("InviteFacebook", dictionary);
    }

    /// <summary>
    /// hasReward is sent as the bool's text form, "True" or "False".
    /// </summary>
    public static void LogLoginFacebook(bool hasReward)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("hasReward", hasReward.ToString());
        postEvent("LoginFacebook", dictionary);
    }

    public static void LogRateGame(bool hasReward)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("hasReward", hasReward.ToString());
        postEvent("RateGame", dictionary);
    }

    public static void LogFollowFacebook(bool hasReward)
    {
        Dictionary<string, string> dictionary = CreateUserSegment();
        dictionary.Add("hasReward", hasReward.ToString());
        postEvent("FollowFacebook", dictionary);
    }

    #endregion

    #region Helper
    /// <summary>
    /// Adds up every entry of the car's level array. An empty array gives 0.
    /// </summary>
    private static int GetTotalAssemblyLevel(CarProfile car)
    {
        int[] levelArray = car.GetLevelArray();
        int num = 0;
        for (int i = 0; i < levelArray.Length; i++)
        {
            num += levelArray[i];
        }

        return num;
    }

    /// <summary>
    /// Returns the label of the first threshold the value falls below. For 1000: it is not below
    /// 300 or 900 but is below 1800, so the result is "30m". Zero and negative values give "5m".
    /// </summary>
    private static string GetTimeZone(int time)
    {
        if (time < 300)
        {
            return "5m";
        }

        if (time < 900)
        {
            return "15m";
        }

        if (time < 1800)
        {
            return "30m";
        }

        if (time < 3600)
        {
            return "1h";
        }

        if (time < 7200)
        {
            return "2h";
        }

        if (time < 21600)
        {
            return "6h";
        }

        if (time < 43200)
        {
            return "12h";
        }

        // Any value of 43200 or more falls through every check and is reported as "Unknown".
        return "Unknown";
    }
    #endregion
}
