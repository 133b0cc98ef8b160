/*
 * Handles push 244. The direct cast runs before queuing, so a message of the wrong type throws
 * InvalidCastException inside onInfo itself; the queued action then broadcasts the join through
 * EliminationMatchController.
 */
using Lantevan.Jallabex.Protocol.RaceElimination;
using BrariRio.ClientAPI;
using System;

public class EliminationMatchJoinUserServlet : IServlet
{
  public int getID()
  {
    return 244;
  }

  public void onInfo(Thrift.Protocol.TBase info)
  {
    var r = (PublishJoinEliminationRacing)info;
    MainThreadRunner.Run(() =>
      {
        EliminationMatchController.BroadCastJoinUser(r);
      });
  }

  public Thrift.Protocol.TBase onRequest(Thrift.Protocol.TBase request)
  {
    throw new NotSupportedException();
  }
}
