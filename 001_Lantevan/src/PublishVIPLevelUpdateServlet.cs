/*
 * Handles push 285. It casts the message to PublishVIPUpdate with "as" and passes its old and new
 * levels to UserProfile.UpdateVIPLevel through MainThreadRunner.Run.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class PublishVIPLevelUpdateServlet : IServlet
{
  public int getID()
  {
    return 285;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
      {
        var r = message as PublishVIPUpdate;
        UserProfile.UpdateVIPLevel(r.OldLevel, r.NewLevel);
      });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
