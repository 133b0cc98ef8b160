/*
 * Handles push 7 and routes each IMMessage by its type through MainThreadRunner.Run. Common
 * messages go to ChatController, topic messages to ClubController and race messages to
 * WorldMapController; any other type is ignored.
 */
using Lantevan.JallaBex.Protocol.Common;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class IMMessageServlet : IServlet
{
  public int getID()
  {
    return 7;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
    {

      var chatMsg = message as IMMessage;
      switch (chatMsg.MessageType)
      {
        case IMMessageType.CommonMessage:
          // SourceID must hold a decimal integer, because int.Parse throws on anything else.
          ChatController.ReceiveMessage(int.Parse(chatMsg.SourceID), chatMsg.Message);
          break;
        case IMMessageType.TopicMesage:
          ClubController.PublishTopicMessage(chatMsg);
          break;
        case IMMessageType.RaceMessage:
          // Race chat is shown only when it belongs to the race currently held in
          // WorldMapController.RaceID.
          if (WorldMapController.RaceID == chatMsg.RaceID)
          {
            WorldMapController.PublishChat(chatMsg);
          }
          break;
      }

    });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
