/*
 * Caches the PvP dollar settings from the server's init response and sums the five dollar parts of
 * a PvP award.
 */
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

public class PVPData
{
	static PvpDollorData _dollarData;

	public static void InitFrom (ResponseInit response)
	{
		_dollarData = response.ServerGameData.PvpDollor;
	}

	public static int GetTotalDollar(PVPAward award)
	{
		return award.wonDollar + award.steps + award.accumulativeDollar + award.streak + award.arenaDollorFromRanking;
	}
}
