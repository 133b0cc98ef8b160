/*
 * Keeps the player's owned cars in a static array of six lists, one per collection tier, shared by
 * every caller. The static constructor creates the lists once, Init clears and refills them from a
 * garage response, and AddNewCar and AddCar file each car under its battle data's collectionType.
 * Lookups, counts and the best-car search walk the tiers in index order, and FindLoginRewardCar
 * also checks DeliverController for cars still being delivered.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class GarageProfile
{
	static List<CarProfile>[] mCars;

	/// <summary>
	/// Tier indexes for GetCars: the starter cars sit in the first tier.
	/// </summary>
	public static class GarageID
	{
		public const int Default = 0;
	}

	static GarageProfile()
	{
		// Six tiers, so collectionType and rankIndex must lie in 0 to 5, or indexing throws.
		mCars = new List<CarProfile>[6];
		for (int i=0; i<mCars.Length; i++)
		{
			mCars[i] = new List<CarProfile>();
		}
	}

	public static void Init(ResponseGarage response)
	{
		for (int i=0; i<mCars.Length; i++)
		{
			// Clearing first lets Init run again without leaving cars from an earlier response.
			mCars[i].Clear();
		}
		for (int i=0; i<response.Cars.Count; i++)
		{
			CarProfile car = new CarProfile(response.Cars[i], true);
			AddCar (car);
		}
	}

	public static List<CarProfile> GetCars(int rankIndex)
	{
		return mCars[rankIndex];
	}

	public static CarProfile FindCarByUUID(string uuid)
	{
		for (int j=0; j<mCars.Length; j++)
		{
			List<CarProfile> typeList = mCars[j];
			for (int i=0; i<typeList.Count; i++)
			{
				if (typeList[i].car_profile_id == uuid)
				{
					return typeList[i];
				}
			}
		}
		return null;
	}

	public static CarProfile FindCar(int id)
	{
		for (int j=0; j<mCars.Length; j++)
		{
			List<CarProfile> typeList = mCars[j];
			for (int i=0; i<typeList.Count; i++)
			{
				if (typeList[i].car_id == id)
				{
					return typeList[i];
				}
			}
		}
		return null;
	}

	public static int CollectionNum
	{
		get
		{
			// Counts tiers, not cars, so this is always 6.
			return mCars.Length;
		}
	}

	public static int CollectedNum
	{
		get
		{
			int num = 0;
			for (int i=0; i<mCars.Length; i++)
			{
				num += mCars[i].Count;
			}
			return num;
		}
	}

	public static void AddNewCar(int ID, string uuid = null)
	{
		CarDataObject data = GameConfig.FindCarByID (ID);
		if (data == null) { Debug.Log (ID); }
		CarProfile car = new CarProfile(data, uuid, true);
		mCars[car.car_battle_data.collectionType].Add (car);
	}

	public static void AddCar(CarProfile car)
	{
		mCars[car.car_battle_data.collectionType].Add (car);
	}

	public static CarProfile FindBestCar()
	{
		CarProfile bestCar = null;
		for (int j=0; j<mCars.Length; j++)
		{
			for (int i=0; i<mCars[j].Count; i++)
			{
				// Only a strictly higher car_score replaces the current pick, so on a tie the car
				// found first wins; with no cars the result is null.
				if (bestCar == null) { bestCar = mCars[j][i]; }
				else if (bestCar.car_score < mCars[j][i].car_score)
				{
					bestCar = mCars[j][i];
				}
			}
		}
		return bestCar;
	}

	public static bool IsOwnedOrOnDeliver(int carID)
	{
		if (FindCar (carID) != null) { return true; }
		if (DeliverController.Contains (carID)) { return true; }
		return false;
	}

	public static CarDataObject FindLoginRewardCar()
	{
		int startIndex = 0;
		int deliverIndex = DeliverController.FindBestTierOnDeliver();
		for (int i=0; i<mCars.Length; i++)
		{
			// Ends at the highest non-empty tier: cars in tiers 0 and 2 give 2.
			if (mCars[i].Count > 0) { startIndex = i; }
		}
		startIndex = Mathf.Max (startIndex, deliverIndex);

		CarDataCollection collection = GameConfig.Instance.carOption;
		// The first configured car from that tier upward that is neither owned nor on delivery is
		// returned; otherwise the result is null.
		for (int i=startIndex; i<6; i++)
		{
			for (int j=0; j<collection.Count((CarDataCollection.Collection)i); j++)
			{
				CarDataObject carData = collection.FindByIndex((CarDataCollection.Collection)i, j);
				if (FindCar (carData.carId) == null && !DeliverController.Contains(carData.carId)) { return carData; }
			}
		}
		return null;
	}
}
