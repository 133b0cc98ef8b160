/*
 * Holds the RacingInfo given at construction and exposes it read-only.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;

public class WorldEventController  
{
    RacingInfo racingInfo;
	public WorldEventController(RacingInfo r)
	{
		this.racingInfo = r;
	}

	public RacingInfo _RacingInfo
	{
		get
		{
			return racingInfo;
		}
	}
}
