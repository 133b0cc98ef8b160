/*
 * Handles push 257. It ignores the message content and, on each push, runs one shared empty action
 * through MainThreadRunner.Run; that action is created lazily and stored in a static field.
 */
using BrariRio.ClientAPI;
using System;

public class PublicRankAwardServlet : IServlet
{
  public int getID()
  {
    return 257;
  }

  private static Action applyAction;

  public void onInfo(Thrift.Protocol.TBase info)
  {
    if (applyAction == null)
    {
      applyAction = () =>
      {
      };
    }
    MainThreadRunner.Run(applyAction);
  }

  public Thrift.Protocol.TBase onRequest(Thrift.Protocol.TBase request)
  {
    throw new NotSupportedException();
  }
}
