// Stand-in for the game's server: the TCP game protocol, in the project's own BrariRio frames and MessageFactory numbering.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BrariRio.Transport.TransportAPI;
using com.lantevan.messages;
using Lantevan.JallaBex.Service;
using Lantevan.Jallabex.Protocol.Error;
using Thrift.Protocol;

namespace GameServer
{
	/// <summary>
	/// Answers each request frame on the service and request id it came with, echoes heartbeats and
	/// sends the pushes the rules start to every connected game.
	/// </summary>
	public class GameService
	{
		MessageFactory mFactory = new MessageFactory();
		Rules mRules;
		TcpListener mListener;
		List<TCPResponsor> mConnections = new List<TCPResponsor>();

		public GameService(Rules rules)
		{
			mRules = rules;
			mRules.sendPushes = SendPushes;
		}

		// The other players' side: what a test or the console has them do.
		public Rules rules
		{
			get { return mRules; }
		}

		public int port
		{
			get { return ((IPEndPoint)mListener.LocalEndpoint).Port; }
		}

		public void Start(int port)
		{
			mListener = new TcpListener(IPAddress.Loopback, port);
			mListener.Start();
			Thread thread = new Thread(AcceptLoop);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			mListener.Stop();
			DropConnections();
		}

		/// <summary>
		/// Closes every game's connection and keeps listening, as when the network drops.
		/// </summary>
		public void DropConnections()
		{
			lock (mConnections)
			{
				foreach (TCPResponsor connection in mConnections)
				{
					connection.close();
				}
				mConnections.Clear();
			}
		}

		void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient client = mListener.AcceptTcpClient();
					TCPResponsor connection = new TCPResponsor();
					connection.frameReceived = (serviceID, requestID, index, body) => OnFrame(connection, serviceID, requestID, index, body);
					connection.connectionLost = () =>
					{
						lock (mConnections)
						{
							mConnections.Remove(connection);
						}
					};
					lock (mConnections)
					{
						mConnections.Add(connection);
					}
					connection.attach(client);
				}
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
			{
				// The listener was stopped.
			}
		}

		void OnFrame(TCPResponsor connection, ushort serviceID, uint requestID, ushort index, byte[] body)
		{
			if (serviceID == 0 && requestID == 0)
			{
				connection.send(0, 0, 0, null);
				return;
			}
			TBase answer;
			try
			{
				TBase request = mFactory.create(index, body);
				if (request == null)
				{
					throw new InvalidOperationException("unknown message " + index);
				}
				answer = mRules.Answer(request);
				Console.WriteLine((ServiceIDs)serviceID + ": " + request.GetType().Name + " -> " + answer.GetType().Name);
			}
			catch (Exception e)
			{
				Console.WriteLine((ServiceIDs)serviceID + ": " + e.Message);
				ServerError error = new ServerError();
				error.Code = ErrorCodes.InternalError;
				answer = error;
			}
			connection.send(serviceID, requestID, (ushort)mFactory.getIndex(answer), mFactory.serialize(answer));
			SendPushes();
		}

		public void SendPushes()
		{
			foreach (KeyValuePair<ServiceIDs, TBase> push in mRules.TakePushes())
			{
				byte[] body = mFactory.serialize(push.Value);
				lock (mConnections)
				{
					foreach (TCPResponsor connection in mConnections)
					{
						connection.send((ushort)push.Key, 0, (ushort)mFactory.getIndex(push.Value), body);
					}
				}
			}
		}
	}
}
