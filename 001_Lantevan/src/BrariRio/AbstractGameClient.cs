using System;
using System.Collections.Generic;
using System.Threading;
using BrariRio.ClientAPI;
using BrariRio.Transport.TransportAPI;
using Thrift.Protocol;

namespace BrariRio
{
	/// <summary>
	/// Sends requests through its responsor and hands each answer to the callback waiting for it;
	/// a callback with no answer in time gets a null result. A pushed message goes to the servlet
	/// registered under its service id, or to the cracker. Callbacks, servlets and the events run
	/// on network threads.
	/// </summary>
	public abstract class AbstractGameClient
	{
		public const int DEFAULT_TIMEOUT = 10;
		private const int CONNECT_TIMEOUT = 5000;
		private const int RECONNECT_DELAY = 2000;

		private TCPResponsor mResponsor;
		private int mHeartBeatInterval;
		private Dictionary<uint, onRequest> mWaitings = new Dictionary<uint, onRequest>();
		private Dictionary<int, IServlet> mServlets = new Dictionary<int, IServlet>();
		private CallbackTimer mTimer;
		private int mNextRequestID;
		private string mHost;
		private int mPort;
		private volatile bool mClosed = true;
		private Thread mHeartBeat;

		public IGameMessageFactory messageFactory;
		public IGameMessageCracker messageCracker;
		public int requestTimeout = DEFAULT_TIMEOUT;

		/// <summary>
		/// The connection dropped and a new one to the same server is up.
		/// </summary>
		public event Action onReconnected;

		protected AbstractGameClient(TCPResponsor responsor) : this(0, responsor)
		{
		}

		/// <summary>
		/// With a heartBeatInterval above 0 (seconds), a heartbeat goes out at that pace and a
		/// connection silent for three intervals counts as lost.
		/// </summary>
		protected AbstractGameClient(int heartBeatInterval, TCPResponsor responsor)
		{
			mHeartBeatInterval = heartBeatInterval;
			mResponsor = responsor;
			mResponsor.frameReceived = onFrameReceived;
			mResponsor.connectionLost = onConnectionLost;
			mTimer = new CallbackTimer(mWaitings, 3);
		}

		public bool isConnected
		{
			get
			{
				return mResponsor.isConnected;
			}
		}

		public void registerServlet(IServlet servlet)
		{
			lock (mServlets)
			{
				mServlets[servlet.getID()] = servlet;
			}
		}

		/// <summary>
		/// Blocks until connected or failed. Once connected, a lost connection is made again until
		/// close is called.
		/// </summary>
		public bool connect(string host, int port)
		{
			mHost = host;
			mPort = port;
			mClosed = false;
			mTimer.start();
			if (!mResponsor.connect(host, port, CONNECT_TIMEOUT))
			{
				return false;
			}
			startHeartBeat();
			return true;
		}

		public void close()
		{
			mClosed = true;
			mResponsor.close();
			failWaitings();
		}

		public void request(int serviceID, TBase message, onMessage callback)
		{
			request(serviceID, message, callback, requestTimeout);
		}

		/// <summary>
		/// Sends message to the service; callback gets the answer, or null when none came within
		/// timeoutSeconds or the message could not be sent.
		/// </summary>
		public void request(int serviceID, TBase message, onMessage callback, int timeoutSeconds)
		{
			uint requestID = (uint)Interlocked.Increment(ref mNextRequestID);
			if (requestID == 0)
			{
				requestID = (uint)Interlocked.Increment(ref mNextRequestID);
			}
			onRequest answer = (msgType, body) =>
			{
				TBase result = null;
				if (body != null)
				{
					try
					{
						result = messageFactory.create(msgType, body);
					}
					catch (Exception e)
					{
						UnityEngine.Debug.LogException(e);
					}
				}
				if (callback != null)
				{
					callback(result, this);
				}
			};
			lock (mWaitings)
			{
				mWaitings[requestID] = answer;
			}
			mTimer.add(requestID, timeoutSeconds);
			short index = messageFactory.getIndex(message);
			if (index < 0 || !mResponsor.send((ushort)serviceID, requestID, (ushort)index, messageFactory.serialize(message)))
			{
				failWaiting(requestID);
			}
		}

		private void onFrameReceived(ushort serviceID, uint requestID, ushort messageIndex, byte[] body)
		{
			if (serviceID == 0 && requestID == 0)
			{
				return;
			}
			if (requestID != 0)
			{
				onRequest answer;
				lock (mWaitings)
				{
					if (mWaitings.TryGetValue(requestID, out answer))
					{
						mWaitings.Remove(requestID);
					}
				}
				// An answer that comes after its time-out has nobody waiting and is dropped.
				if (answer != null)
				{
					answer(messageIndex, body);
				}
				return;
			}
			try
			{
				TBase message = messageFactory.create(messageIndex, body);
				IServlet servlet;
				lock (mServlets)
				{
					mServlets.TryGetValue(serviceID, out servlet);
				}
				if (servlet != null)
				{
					servlet.onInfo(message);
				}
				else if (messageCracker != null && message != null)
				{
					messageCracker.dispatch(message, this);
				}
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogException(e);
			}
		}

		private void failWaiting(uint requestID)
		{
			onRequest answer;
			lock (mWaitings)
			{
				if (!mWaitings.TryGetValue(requestID, out answer))
				{
					return;
				}
				mWaitings.Remove(requestID);
			}
			answer(0, null);
		}

		/// <summary>
		/// Answers never come on a closed connection, so everyone still waiting fails now.
		/// </summary>
		private void failWaitings()
		{
			List<onRequest> answers;
			lock (mWaitings)
			{
				answers = new List<onRequest>(mWaitings.Values);
				mWaitings.Clear();
			}
			mTimer.clear();
			foreach (onRequest answer in answers)
			{
				answer(0, null);
			}
		}

		private void onConnectionLost()
		{
			failWaitings();
			if (mClosed)
			{
				return;
			}
			Thread reconnect = new Thread(() =>
			{
				// Ends once closed, or once a close and connect (a new logon) have made a connection meanwhile.
				while (!mClosed && !mResponsor.isConnected)
				{
					Thread.Sleep(RECONNECT_DELAY);
					if (!mClosed && !mResponsor.isConnected && mResponsor.connect(mHost, mPort, CONNECT_TIMEOUT))
					{
						if (onReconnected != null)
						{
							onReconnected();
						}
						return;
					}
				}
			});
			reconnect.IsBackground = true;
			reconnect.Start();
		}

		private void startHeartBeat()
		{
			if (mHeartBeatInterval <= 0 || mHeartBeat != null)
			{
				return;
			}
			mHeartBeat = new Thread(() =>
			{
				while (true)
				{
					Thread.Sleep(mHeartBeatInterval * 1000);
					if (mClosed || !mResponsor.isConnected)
					{
						continue;
					}
					if (mResponsor.silence.TotalSeconds > mHeartBeatInterval * 3)
					{
						mResponsor.drop();
					}
					else
					{
						mResponsor.send(0, 0, 0, null);
					}
				}
			});
			mHeartBeat.IsBackground = true;
			mHeartBeat.Start();
		}
	}
}
