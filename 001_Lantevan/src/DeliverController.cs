/*
 * Tracks cars that are in delivery, keyed by car id, each with the local time it finishes. Init
 * rebuilds the table from the server's init response, and AddDeliver both stores an entry and
 * schedules a real-time timer that calls PickUp when the remaining time runs out. PickUp, whether
 * from that timer or from a caller finishing early, asks the server to release the car. Its
 * response moves the car into the garage, drops its car discount, removes the entry and updates
 * gold and season. It then raises delegateOnDeliverDone and the caller's callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public static class DeliverController
{
    public class Deliver
    {
        /// <summary>
        /// FinishTime is fixed here from the local clock plus the delay, so RemainSpan counts down
        /// on its own and turns negative once the finish time has passed.
        /// </summary>
        public Deliver(CarProfile profile, TimeSpan delaySpan, int tier)
        {
            Profile = profile;
            FinishTime = DateTime.Now + delaySpan;
            Tier = tier;
        }

        public readonly DateTime FinishTime;
        public readonly int Tier;
        public readonly CarProfile Profile;

        public TimeSpan RemainSpan
        {
            get { return FinishTime - DateTime.Now; }
        }

        /// <summary>
        /// Gold to finish the delivery now: the time left at the player's gold rate, rounded up,
        /// before the gold price modifier.
        /// </summary>
        public int DeliverNowPrice
        {
            get { return Mathf.CeilToInt((float)(RemainSpan.TotalMilliseconds * UserProfile.instance.RefreshGoldByMillSecond)); }
        }
    }

    public static event Action<Deliver> delegateOnDeliverDone;

    /// <summary>
    /// Keyed by car id; AddDeliver ignores an id that is already present, so each car has at most
    /// one delivery.
    /// </summary>
    private static Dictionary<int, Deliver> _dicDelier = new Dictionary<int, Deliver>();

    public static void Init(ResponseInit ret)
    {
        _dicDelier.Clear();

        CarDeliverInfos info = ret.Garage.Delivers;
        foreach (CarDeliverInfo item in info.CarInfo.Values)
        {
            CarProfile profile = new CarProfile(item.CarId, true);

            // The server's LeftTime is read as milliseconds, and CarLevel becomes the Tier field.
            Deliver deliver = new Deliver(profile, TimeSpan.FromMilliseconds(item.LeftTime),
                                          item.CarLevel);

            AddDeliver(deliver);
        }
    }

    /// <summary>
    /// Returns the highest collectionType among delivering cars, or 0 when none are delivering; for
    /// example, cars of types 2 and 3 give 3. This reads the car data, not the Tier field.
    /// </summary>
    public static int FindBestTierOnDeliver()
    {
        int max = 0;
        foreach (int carid in carIds)
        {
            int tier = GetDeliver(carid).Profile.car_battle_data.collectionType;
            if (tier > max)
                max = tier;
        }
        return max;
    }

    public static bool Contains(int carid)
    {
        return _dicDelier.ContainsKey(carid);
    }

    public static bool HasInDeliver
    {
        get { return _dicDelier.Count > 0; }
    }

    public static Dictionary<int, Deliver>.KeyCollection carIds
    {
        get { return _dicDelier.Keys; }
    }

    public static Deliver GetDeliver(int carId)
    {
        Deliver deliver = null;
        _dicDelier.TryGetValue(carId, out deliver);
        return deliver;
    }

    /// <summary>
    /// Matches on the car data's collectionType, not on the Tier field passed to the constructor.
    /// </summary>
    public static List<Deliver> GetDeliversByTier(int tier)
    {
        List<Deliver> list = new List<Deliver>();
        foreach (Deliver deliver in _dicDelier.Values)
        {
            if (deliver.Profile.car_battle_data.collectionType == tier)
            {
                list.Add(deliver);
            }
        }
        return list;
    }

    public static void PickUp(Deliver deliver, bool ad=false, Action callback=null)
    {
        int carId = deliver.Profile.car_id;

        // A car with no entry is only logged, and the server is not called.
        if (!Contains(carId))
        {
            Debug.LogWarning(carId + " is not in deliver");
            return;
        }
        DialogManager.ShowNetworking();
        DRNetwork.PickUpCar(carId, deliver.Profile.car_profile_id, ad, delegate(ResponsePickupCar res)
        {
            DialogManager.HideNetworking();
            DiscountController.RemoveCarSale(carId);
            GarageProfile.AddCar(deliver.Profile);
            _dicDelier.Remove(carId);
            // A finish-now pickup was paid for in gold: the server's count.
            UserProfile.Gold = res.Gold;
            if( RandomRaceController.selfRandomInfo == null )
                RandomRaceController.RequestInitRandomRace();

            if (res.HasSeasonInfo)
                UserProfile.Season = res.Season;
            

            if (delegateOnDeliverDone != null)
            {
                delegateOnDeliverDone(deliver);
            }

            if (callback != null)
            {
                callback();
            }
        });
        // Analytics are logged only for ad pickups, right after the request is sent, with the
        // remaining time cut to whole seconds at that moment.
        if (ad)
            DataAnalysis.LogDeliverCar(deliver.Profile.car_battle_data, (int)deliver.RemainSpan.TotalSeconds);
    }

    public static void AddDeliver(Deliver deliver)
    {
        int carId = deliver.Profile.car_id;
        if (Contains(carId)) return;

        _dicDelier.Add(carId, deliver);
        // The delay is measured from now to FinishTime in real time; when it elapses, PickUp runs
        // with no ad flag and no callback.
        GameTimer.instance.ExcuteDelayWithRealTime(delegate
            {
                PickUp(deliver);
            }, (float)(deliver.FinishTime - DateTime.Now).TotalSeconds, deliver.Profile.car_profile_id);
    }
}
