/*
 * Handles push 276. It passes the message, cast to RequestPermitJoinGuild with "as", to
 * ClubController.PublishBePermitted through MainThreadRunner.Run; incoming requests throw
 * NotSupportedException.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class PublishPermitJoinClubServlet : IServlet
{
  public int getID()
  {
    return 276;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
    {
      ClubController.PublishBePermitted(message as RequestPermitJoinGuild);
    });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
