/*
 * Handles push 262. It casts the message to SimpleChallegeBean with "as", so any other type
 * arrives as null, then passes it to ChallengeController.PublishNewChallenge through
 * MainThreadRunner.Run.
 */
using Lantevan.Jallabex.Protocol.RaceChallenge;
using BrariRio.ClientAPI;
using System;

public class NewChallengeServlet : IServlet
{
  public int getID()
  {
    return 262;
  }

  public void onInfo(Thrift.Protocol.TBase info)
  {
    SimpleChallegeBean challenge = info as SimpleChallegeBean;

    MainThreadRunner.Run(() =>
      {

        ChallengeController.PublishNewChallenge(challenge);
      });
  }

  public Thrift.Protocol.TBase onRequest(Thrift.Protocol.TBase request)
  {
    throw new NotSupportedException();
  }
}
