/*
 * Handles push 275. It passes the message, cast to RequestJoinGuild with "as", to
 * ClubController.PublishJoinRequest through MainThreadRunner.Run; requests throw
 * NotSupportedException.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class PublishJoinClubServlet : IServlet
{
  public int getID()
  {
    return 275;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
    {
      ClubController.PublishJoinRequest(message as RequestJoinGuild);
    });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
