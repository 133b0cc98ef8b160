/*
 * Handles push 268. It passes the message, cast to PublishDeleteGuild with "as", to
 * ClubController.PublishBeDelete through MainThreadRunner.Run; requests throw
 * NotSupportedException.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class PublishDeleteClubServlet : IServlet
{
  public int getID()
  {
    return 268;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
    {
      ClubController.PublishBeDelete(message as PublishDeleteGuild);
    });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
