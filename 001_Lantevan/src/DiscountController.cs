/*
 * Keeps the server's current decal and car discount offers and turns each offer's seconds-left
 * value into an absolute local deadline. Init stores the info and first drops car offers for cars
 * the garage already holds, so no deadline is made for them. It then stamps deadlines from the
 * current clock into two maps keyed by id, and the remain-time getters subtract the current time
 * from those. RemoveCarSale is also called by DeliverController when a delivered car is picked up.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class DiscountController
{
    static DiscountInfo _discountInfo;

    static Dictionary<int, DateTime> _dicDecal = new Dictionary<int, DateTime>();

    static Dictionary<int, DateTime> _dicCar = new Dictionary<int, DateTime>();

    public static void Init( DiscountInfo info )
    {
        _discountInfo = info;
        _dicDecal.Clear();
        _dicCar.Clear();

        //排除已经拥有货车
        FilterCarItems();

        if( DecalResources != null )
        {
            foreach( var d in DecalResources.Keys )
            {
                // TimeLeft is read as seconds counted from this Init call; for example, 3600 gives
                // a deadline one hour from now.
                _dicDecal.Add( d, DateTime.Now + TimeSpan.FromSeconds(DecalResources[d].TimeLeft) );
            }
        }

        if( CarResources != null )
        {
            foreach( var c in CarResources.Keys )
            {
                _dicCar.Add( c, DateTime.Now + TimeSpan.FromSeconds( CarResources[c].TimeLeft ) );
            }
        }
    }

    static void FilterCarItems()
    {
        // Goes through garage groups 0 to 5 and removes the car offer for every car found,
        // comparing ids cut to short.
        for( int i = 0; i < 6; i++ )
        {
            List<CarProfile> cars = GarageProfile.GetCars( i );
            for (int j = 0; j < cars.Count; j++)
            {
                short carId = (short)cars[j].car_battle_data.carId;
                if( CarResources.ContainsKey(  carId ) )
                {
                    CarResources.Remove( carId );
                }
            }
        }
    }

    /// <summary>
    /// Returns zero for an id with no deadline; once the deadline has passed, the result is
    /// negative rather than zero.
    /// </summary>
    public static TimeSpan GetRemainTimeOfDecal( int decalId )
    {
        if (!_dicDecal.ContainsKey(decalId))
            return TimeSpan.Zero;

        return _dicDecal[decalId] - DateTime.Now;
    }

    public static TimeSpan GetRemainTimeOfCar( int carId )
    {
        if (!_dicCar.ContainsKey(carId))
            return TimeSpan.Zero;

        return _dicCar[carId] - DateTime.Now;
    }

    #region Decal

    public static Dictionary<short, DiscountDecalItem> DecalResources
    {
        get
        {
            if (_discountInfo == null)
                return null;
            return _discountInfo.DecalResource;
        }
    }

    public static bool HasCarSale(int carId)
    {
        // True only when an offer exists and the garage does not already hold the car.
        return CarResources.ContainsKey((short)carId)&&GarageProfile.FindCar(carId) == null;
    }

    public static bool HasDecalSale
    {
        get
        {
            return DecalResources.Count > 0;
        }
    }

    public static void RemoveDecalSale( int type )
    {
        if( DecalResources != null )
        {
            DecalResources.Remove( (short)type );
            _dicDecal.Remove( type );
        }
    }

    /// <summary>
    /// True when some offered decal is not yet on the current car but is listed as available for
    /// that car's battle data; every other offer is skipped.
    /// </summary>
    public static bool HasFreeDecalItem
    {
        get
        {
            Dictionary<short, DiscountDecalItem> decalItems = DecalResources;
            foreach (var item in decalItems.Values)
            {
                if (!(UserProfile.CurrentCar.ContainsDecal(item.DecalID) || !UserProfile.CurrentCar.car_battle_data.ContainsAvaliableDecal(item.DecalID)))
                {
                    return true;
                }
            }
            
            return false;
        }
    }

    public static DiscountDecalItem FindDecalItem( int id )
    {
        if( DecalResources == null )
            return null;

        // The id is cut to short to match the offer keys.
        if( !DecalResources.ContainsKey( (short)id ) )
            return null;

        return DecalResources[ (short)id ];
    }

    #endregion

    #region Car

    public static Dictionary<short, DiscountCarItem> CarResources
    {
        get
        {
            return _discountInfo.CarResource;
        }
    }

    public static DiscountCarItem FindCarItem( int carId )
    {
        if( CarResources == null )
            return null;

        if (!CarResources.ContainsKey((short)carId))
            return null;

        return CarResources[ (short)carId ];
    }

    public static bool HasAnyCarSale
    {
        get
        {
            return CarResources.Count != 0;
        }
    }

    public static void RemoveCarSale( int type )
    {
        if( CarResources != null )
        {
            CarResources.Remove( (short)type );
            // The int key is cut to short and then widened back to int, so the removed id matches
            // only when the id fits in a short.
            _dicCar.Remove( (short)type );
        }
    }

    #endregion


}
