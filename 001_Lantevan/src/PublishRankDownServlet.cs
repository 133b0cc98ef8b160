/*
 * Handles push 254. It casts the message to PublishRankDown with "as" and pushes a rank-down
 * notice through TopNotificationController within MainThreadRunner.Run; requests are rejected.
 */
using Lantevan.Jallabex.Protocol.RaceRank;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class PublishRankDownServlet : IServlet
{
  public int getID()
  {
    return 254;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
    {
      var r = message as PublishRankDown;
      TopNotificationController.PushRankDownForRanking(r);
    });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
