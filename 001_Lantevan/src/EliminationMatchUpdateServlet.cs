/*
 * Handles push 246. It casts the message to EliminationRacingDetail immediately, throwing on a
 * wrong type, then queues EliminationMatchController.BroadCastUpdateMatchDetail through
 * MainThreadRunner.Run; requests throw NotSupportedException.
 */
using Lantevan.Jallabex.Protocol.RaceElimination;
using BrariRio.ClientAPI;
using System;

public class EliminationMatchUpdateServlet : IServlet
{
  public int getID()
  {
    return 246;
  }

  public void onInfo(Thrift.Protocol.TBase info)
  {

    EliminationRacingDetail detail = (EliminationRacingDetail)info;
    MainThreadRunner.Run(() =>
      {
        EliminationMatchController.BroadCastUpdateMatchDetail(detail);
      });
  }

  public Thrift.Protocol.TBase onRequest(Thrift.Protocol.TBase request)
  {
    throw new NotSupportedException();
  }
}
