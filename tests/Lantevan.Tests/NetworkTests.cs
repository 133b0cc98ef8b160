/*
 * Tests of the client's socket layer against a bare TcpListener on a free loopback port, which
 * plays the server by hand. The constructor starts the listener and points DRNetwork's server
 * setting at its port, and Dispose disconnects and stops it. A test reads the game's request
 * frames off the accepted stream, then writes answers and pushes back in the same layout through
 * WriteFrame. Meanwhile the engine is stepped, so callbacks queued on the MainThreadRunner added
 * in the constructor run.
 */
using System;
using System.Buffers.Binary;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BrariRio.API;
using Lantevan.JallaBex.Service;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Thrift.Protocol;
using UnityEngine;
using Xunit;

public class NetworkTests : IDisposable
{
	/// <summary>
	/// Port 0 takes any free port; the port property reads the one actually given, once Start has
	/// run.
	/// </summary>
	readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
	readonly com.lantevan.messages.MessageFactory mFactory = new com.lantevan.messages.MessageFactory();

	public NetworkTests()
	{
		Engine.Reset();
		new GameObject("MainThreadRunner").AddComponent<MainThreadRunner>();
		mListener.Start();
		Environment.SetEnvironmentVariable(DRNetwork.SERVER_SETTING, "127.0.0.1:" + port);
	}

	public void Dispose()
	{
		DRNetwork.DisConnect(() => { });
		mListener.Stop();
	}

	int port
	{
		get { return ((IPEndPoint)mListener.LocalEndpoint).Port; }
	}

	/// <summary>
	/// Unlike GameSession.StepUntil, this gives up silently after ten seconds, so each caller
	/// asserts what it waited for.
	/// </summary>
	static void StepUntil(Func<bool> done)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(10);
		while (!done() && DateTime.UtcNow < end)
		{
			Engine.Step();
			Thread.Sleep(5);
		}
	}

	// The game's side of the socket, as the server sees it.
	NetworkStream ConnectGame()
	{
		bool connected = false;
		DRNetwork.Connect(ok => connected = ok);
		// AcceptTcpClient blocks until the game's connection arrives; the engine is then stepped
		// until the connect callback reports success.
		NetworkStream server = mListener.AcceptTcpClient().GetStream();
		StepUntil(() => connected);
		Assert.True(connected);
		return server;
	}

	// Big-endian: int32 length of the rest, uint16 service, uint32 request id, uint16 message index, body.
	void WriteFrame(Stream stream, ushort service, uint requestID, TBase message)
	{
		byte[] body = mFactory.serialize(message);
		// For example, a 20-byte body makes a 32-byte frame whose length field is 28: the 8 header
		// bytes after the field plus the body.
		byte[] frame = new byte[12 + body.Length];
		BinaryPrimitives.WriteInt32BigEndian(frame, 8 + body.Length);
		BinaryPrimitives.WriteUInt16BigEndian(frame.AsSpan(4), service);
		BinaryPrimitives.WriteUInt32BigEndian(frame.AsSpan(6), requestID);
		BinaryPrimitives.WriteUInt16BigEndian(frame.AsSpan(10), (ushort)mFactory.getIndex(message));
		body.CopyTo(frame, 12);
		stream.Write(frame, 0, frame.Length);
	}

	[Fact]
	public void RequestReachesServerFramedAndItsAnswerReachesTheCallback()
	{
		NetworkStream server = ConnectGame();
		CarReplayData answer = null;
		DRNetwork.RequestReplay("race-7", r => answer = r);

		byte[] header = new byte[12];
		server.ReadExactly(header);
		ushort service = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(4));
		uint requestID = BinaryPrimitives.ReadUInt32BigEndian(header.AsSpan(6));
		ushort index = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(10));
		// The length field counts the 8 header bytes that follow it, so the body is that length
		// less 8.
		byte[] body = new byte[BinaryPrimitives.ReadInt32BigEndian(header) - 8];
		server.ReadExactly(body);
		Assert.Equal((ushort)ServiceIDs.QueryReplay, service);
		Assert.Equal(mFactory.getIndex(new RequestReplay()), (short)index);
		Assert.Equal("race-7", ((RequestReplay)mFactory.create(index, body)).RaceId);

		CarReplayData replay = new CarReplayData();
		replay.raceId = "race-7";
		replay.WholeTime = 11234;
		// The replay goes back under the request's own service and id, so it answers that request.
		WriteFrame(server, service, requestID, replay);
		StepUntil(() => answer != null);
		Assert.Equal(11234, answer.WholeTime);
	}

	[Fact]
	public void RequestWithNoAnswerFailsByItsTimeOut()
	{
		TcpGameClient client = new TcpGameClient();
		client.messageFactory = mFactory;
		Assert.True(client.connect("127.0.0.1", port));
		using (TcpClient server = mListener.AcceptTcpClient())
		{
			ManualResetEventSlim failed = new ManualResetEventSlim();
			// result starts non-null, so the null assert below shows that the callback itself set
			// it.
			TBase result = new RequestReplay();
			Stopwatch watch = Stopwatch.StartNew();
			// The last argument is the timeout: no answer is ever written, so the callback gets
			// null, after at least a second and within eight.
			client.request((int)ServiceIDs.QueryReplay, new RequestReplay(), (r, sender) =>
			{
				result = r;
				failed.Set();
			}, 1);
			Assert.True(failed.Wait(TimeSpan.FromSeconds(8)));
			Assert.True(watch.Elapsed >= TimeSpan.FromSeconds(1));
			Assert.Null(result);
			client.close();
		}
	}

	[Fact]
	public void PushedMessageReachesItsServlet()
	{
		NetworkStream server = ConnectGame();
		ResponseApproveFriend push = new ResponseApproveFriend();
		push.FriendDetail = new FriendInfo();
		push.FriendDetail.UserID = 9001;
		// Request id 0 with the friend-approve service carries a push tied to no request; the
		// friend it names then shows up in SocialController.
		WriteFrame(server, (ushort)ServiceIDs.FriendApprove, 0, push);
		StepUntil(() => SocialController.FindFriendByUserID(9001) != null);
		Assert.NotNull(SocialController.FindFriendByUserID(9001));
	}
}
