/*
 * Handles push 229 through MainThreadRunner.Run and acts only on RequestFriend messages.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class FriendServlet : IServlet
{
  public int getID()
  {
    return 229;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
    {
      if (message is RequestFriend)
      {
        var r = (RequestFriend)(message);

        // Only the AddFriend operation is handled. Its detail with portrait goes to
        // SocialController as a new pending request, and every other operation or message type is
        // dropped.
        if (r.ServletId == FriendOperation.AddFriend)
        {
          SocialController.PublishReceivedNewFriendPending(r.FriendDetailWithPortrait);
        }
      }
    });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
