/*
 * Handles push 245. It casts the message to PublishSubmitEliminationResult with "as" and gives it
 * to EliminationMatchController.PublishResultFromOtherPlayer through MainThreadRunner.Run;
 * incoming requests are rejected.
 */
using Lantevan.Jallabex.Protocol.RaceElimination;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class PublishEliminationSubmitResult : IServlet
{
  public int getID()
  {
    return 245;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
      {
        var r = message as PublishSubmitEliminationResult;
        EliminationMatchController.PublishResultFromOtherPlayer(r);
      });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
