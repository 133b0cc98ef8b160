using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the opponent of a random race.
/// </summary>
public static class RandomRaceUtil
{
	/// <summary>
	/// A car of the same tier as the player's current car, each part within a level of the
	/// player's, in a colour of its palette. grade receives that tier. Null when the player has no
	/// current car or the tier has no car.
	/// </summary>
	public static CarProfile GenerateOppCar(out int grade)
	{
		grade = 0;
		CarProfile ownCar = UserProfile.CurrentCar;
		if (ownCar == null)
		{
			return null;
		}
		grade = ownCar.car_battle_data.collectionType;
		CarDataObject data = GameConfig.Instance.carOption.RandomInT((CarDataCollection.Collection)grade);
		if (data == null)
		{
			return null;
		}
		CarProfile oppCar = new CarProfile(data, null, false);
		int[] ownLevels = ownCar.GetLevelArray();
		List<byte> levels = new List<byte>();
		for (int i = 0; i < ownLevels.Length; i++)
		{
			levels.Add((byte)Mathf.Clamp(ownLevels[i] + Random.Range(-1, 2), 0, 5));
		}
		oppCar.InitilizeLevels(levels);
		oppCar.skin_color = data.avaliableColor;
		oppCar.CalculateScore();
		return oppCar;
	}
}
