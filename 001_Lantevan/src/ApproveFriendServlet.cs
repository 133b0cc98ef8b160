/*
 * Handles server push 230 through MainThreadRunner.Run: it logs every message, and only a
 * ResponseApproveFriend has its FriendDetail passed to SocialController.PublishFriendAdd; incoming
 * requests are rejected.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;
using UnityEngine;

public class ApproveFriendServlet : IServlet
{
  public int getID()
  {
    return 230;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
    {
      Debug.Log(message);
      if (message is ResponseApproveFriend)
      {
        var r = (ResponseApproveFriend)(message);
        SocialController.PublishFriendAdd(r.FriendDetail);
      }
    });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
