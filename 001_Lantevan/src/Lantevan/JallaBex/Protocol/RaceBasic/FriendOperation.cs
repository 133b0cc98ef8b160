/*
 * Named friend operation codes 1 to 4; zero matches none.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public enum FriendOperation
	{
		AddFriend = 1,
		DeleteFriend = 2,
		QueryFriends = 3,
		QueryPending = 4,
	}
}
