/*
 * Handles push 278 through MainThreadRunner.Run.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class PublishGuildMemberJoinServlet : IServlet
{
  public int getID()
  {
    return 278;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
      {
        var r = message as PublishJoinGuild;
        // A member is added only when the user is in a club whose guild ID matches the message.
        // The IsJoinedClub check comes first, so ClubInfo is read only after it passes.
        if (ClubController.IsJoinedClub && ClubController.ClubInfo.UserGuildData.GuildID == r.GuildID)
        {
          ClubController.AddMember(r.MemberInfo);
        }
      });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
