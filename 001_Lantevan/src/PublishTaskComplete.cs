/*
 * Handles push 284. It first marks the task complete in TaskController and then shows a task-done
 * notification carrying the PublishFinishTask message, and it does both on every push.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using BrariRio.ClientAPI;
using System;
using Thrift.Protocol;

public class PublishTaskComplete : IServlet
{
  public int getID()
  {
    return 284;
  }

  public void onInfo(TBase info)
  {
    TBase message = info;
    MainThreadRunner.Run(() =>
    {

      var taskMessage = message as PublishFinishTask;
      TaskController.MarkTaskComplete();
      TopNotificationController.PushTaskDone(taskMessage);
    });
  }

  public TBase onRequest(TBase request)
  {
    throw new NotSupportedException();
  }
}
