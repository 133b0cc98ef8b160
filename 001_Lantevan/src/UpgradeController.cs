using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Part upgrades waiting to be delivered, one per car and part. Each is picked up when its time
/// runs out, or earlier when the player pays gold for it.
/// </summary>
public static class UpgradeController
{
	public class Deliver
	{
		public Deliver(string carUUID, CarAssembly assembly, DateTime endTime, long totalTimeSpan, float grip)
		{
			this.carUUID = carUUID;
			this.assembly = assembly;
			this.endTime = endTime;
			this.totalTimeSpan = totalTimeSpan;
			this.grip = grip;
		}

		public readonly string carUUID;
		public readonly CarAssembly assembly;
		public readonly DateTime endTime;
		/// <summary>Whole upgrade time in milliseconds.</summary>
		public readonly long totalTimeSpan;
		public readonly float grip;

		/// <summary>Player level before the pick-up, and exp it gave; set when picked up.</summary>
		public int m_oldLevel;
		public int m_expAdded;

		/// <summary>
		/// Milliseconds left, never below 0.
		/// </summary>
		public double LeftTime
		{
			get { return Math.Max(0, (endTime - DateTime.Now).TotalMilliseconds); }
		}

		/// <summary>
		/// Gold to finish now: the time left at the server's gold rate, rounded up.
		/// </summary>
		public int price
		{
			get { return Mathf.CeilToInt((float)(LeftTime * UserProfile.instance.RefreshGoldByMillSecond)); }
		}

		public string Key
		{
			get { return KeyOf(carUUID, assembly); }
		}
	}

	public static event Action<Deliver> delegateOnUpgradeDone;

	static Dictionary<string, Deliver> _delivers = new Dictionary<string, Deliver>();

	static string KeyOf(string carUUID, CarAssembly assembly)
	{
		return carUUID + "/" + (int)assembly;
	}

	/// <summary>
	/// Replaces every running upgrade with the server's list.
	/// </summary>
	public static void Init(ResponseInit response)
	{
		foreach (Deliver deliver in _delivers.Values)
		{
			GameTimer.instance.Stop(deliver.Key);
		}
		_delivers.Clear();
		if (response.Garage == null || response.Garage.AssemblyDelivers == null) return;
		foreach (AssemblyDeliverInfo info in response.Garage.AssemblyDelivers.Infos)
		{
			AddDeliver(new Deliver(info.CarUuid, info.Assembly, DateTime.Now + TimeSpan.FromMilliseconds(info.AcceptTime),
			                       info.TotalTimeSpan, (float)info.Grip));
		}
	}

	public static Deliver FindDeliver(string carUUID, CarAssembly assembly)
	{
		Deliver deliver = null;
		_delivers.TryGetValue(KeyOf(carUUID, assembly), out deliver);
		return deliver;
	}

	/// <summary>
	/// A second upgrade of the same part is ignored; the first keeps its timer.
	/// </summary>
	public static void AddDeliver(Deliver deliver)
	{
		if (_delivers.ContainsKey(deliver.Key)) return;
		_delivers.Add(deliver.Key, deliver);
		GameTimer.instance.ExcuteDelayWithRealTime(delegate
		{
			PickUp(deliver);
		}, (float)(deliver.LeftTime / 1000), deliver.Key);
	}

	/// <summary>
	/// Asks the server to finish the upgrade; payNow pays the time left in gold. The part level,
	/// gold and exp change only in the reply, and the upgrade stays listed until then.
	/// </summary>
	public static void PickUp(Deliver deliver, bool payNow = false, Action callback = null)
	{
		if (!_delivers.ContainsKey(deliver.Key)) return;
		DRNetwork.PickUpAssembly(deliver.carUUID, deliver.assembly, payNow, delegate(ResponsePickupAssembly res)
		{
			if (!_delivers.Remove(deliver.Key)) return;
			GameTimer.instance.Stop(deliver.Key);

			CarProfile car = GarageProfile.FindCarByUUID(deliver.carUUID);
			if (car != null)
			{
				car.IncreaseLevel(deliver.assembly);
			}
			UserProfile.Gold = res.Gold;
			deliver.m_oldLevel = UserProfile.UserLevel;
			deliver.m_expAdded = res.Exp;
			UserProfile.AddExp(res.Exp);

			if (callback != null)
			{
				callback();
			}
			if (delegateOnUpgradeDone != null)
			{
				delegateOnUpgradeDone(deliver);
			}
		});
	}
}
