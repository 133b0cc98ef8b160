/*
 * Handles push 263. It casts the message to ChallengeDetail with "as", so any other type arrives
 * as null, then passes it to ChallengeController.PublishChallengeResult through
 * MainThreadRunner.Run.
 */
using Lantevan.Jallabex.Protocol.RaceChallenge;
using BrariRio.ClientAPI;
using System;

public class ChallengeResultServlet : IServlet
{
  public int getID()
  {
    return 263;
  }

  public void onInfo(Thrift.Protocol.TBase info)
  {
    ChallengeDetail challenge = info as ChallengeDetail;

    MainThreadRunner.Run(() =>
      {
        ChallengeController.PublishChallengeResult(challenge);
      });
  }

  public Thrift.Protocol.TBase onRequest(Thrift.Protocol.TBase request)
  {
    throw new NotSupportedException();
  }
}
