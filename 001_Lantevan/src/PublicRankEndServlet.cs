/*
 * Handles push 256. It casts the message to PublishRankEnd with "as" and passes its Rank and
 * MvpAccount to DailyRankController.PublishRankEnd through MainThreadRunner.Run.
 */
using Lantevan.Jallabex.Protocol.RaceRank;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class PublicRankEndServlet : IServlet
{
  public int getID()
  {
    return 256;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
    {
      var r = message as PublishRankEnd;
      DailyRankController.PublishRankEnd(r.Rank, r.MvpAccount);
    });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
