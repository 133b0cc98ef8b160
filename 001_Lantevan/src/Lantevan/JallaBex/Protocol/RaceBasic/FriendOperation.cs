using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public enum FriendOperation
	{
		AddFriend = 1,
	}
}
