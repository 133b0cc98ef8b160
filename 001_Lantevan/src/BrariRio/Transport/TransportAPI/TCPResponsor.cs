using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace BrariRio.Transport.TransportAPI
{
	public delegate void onFrame(ushort serviceID, uint requestID, ushort messageIndex, byte[] body);

	/// <summary>
	/// The socket side of the client. Frame, both ways, all numbers big-endian: int32 length of
	/// the rest, uint16 service id (ServiceIDs), uint32 request id (0 for a push), uint16 message
	/// index (MessageFactory), then the body from MessageFactory.serialize. An all-zero frame with
	/// no body is the heartbeat.
	/// </summary>
	public class TCPResponsor
	{
		public const int HEADER_LENGTH = 8;
		private const int MAX_FRAME_LENGTH = 16 * 1024 * 1024;

		private TcpClient mClient;
		private NetworkStream mStream;
		private readonly object mSendLock = new object();
		private long mLastReceiveTicks;

		public onFrame frameReceived;
		// Called once when a connection ends without close() being asked for.
		public Action connectionLost;

		public bool isConnected
		{
			get
			{
				TcpClient client = mClient;
				return client != null && client.Connected;
			}
		}

		/// <summary>
		/// Time since the last frame arrived.
		/// </summary>
		public TimeSpan silence
		{
			get
			{
				return TimeSpan.FromTicks(DateTime.UtcNow.Ticks - Interlocked.Read(ref mLastReceiveTicks));
			}
		}

		/// <summary>
		/// Blocks until connected or failed, then reads on a background thread.
		/// </summary>
		public bool connect(string host, int port, int timeoutMilliseconds)
		{
			close();
			TcpClient client = new TcpClient();
			try
			{
				if (!client.ConnectAsync(host, port).Wait(timeoutMilliseconds))
				{
					client.Close();
					return false;
				}
			}
			catch (Exception)
			{
				client.Close();
				return false;
			}
			attach(client);
			return true;
		}

		public void attach(TcpClient client)
		{
			client.NoDelay = true;
			lock (mSendLock)
			{
				mClient = client;
				mStream = client.GetStream();
			}
			Interlocked.Exchange(ref mLastReceiveTicks, DateTime.UtcNow.Ticks);
			Thread reader = new Thread(() => readLoop(client));
			reader.IsBackground = true;
			reader.Start();
		}

		public bool send(ushort serviceID, uint requestID, ushort messageIndex, byte[] body)
		{
			int bodyLength = body == null ? 0 : body.Length;
			byte[] frame = new byte[4 + HEADER_LENGTH + bodyLength];
			writeBigEndian(frame, 0, (uint)(HEADER_LENGTH + bodyLength), 4);
			writeBigEndian(frame, 4, serviceID, 2);
			writeBigEndian(frame, 6, requestID, 4);
			writeBigEndian(frame, 10, messageIndex, 2);
			if (bodyLength > 0)
			{
				Array.Copy(body, 0, frame, 4 + HEADER_LENGTH, bodyLength);
			}
			lock (mSendLock)
			{
				if (mStream == null)
				{
					return false;
				}
				try
				{
					mStream.Write(frame, 0, frame.Length);
					return true;
				}
				catch (Exception)
				{
					drop(mClient);
					return false;
				}
			}
		}

		public void close()
		{
			TcpClient client;
			lock (mSendLock)
			{
				client = mClient;
				mClient = null;
				mStream = null;
			}
			if (client != null)
			{
				client.Close();
			}
		}

		/// <summary>
		/// Ends a connection found dead (a failed write, no heartbeat); connectionLost follows from
		/// its reader.
		/// </summary>
		public void drop()
		{
			drop(mClient);
		}

		private void drop(TcpClient client)
		{
			if (client != null)
			{
				client.Close();
			}
		}

		private void readLoop(TcpClient client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				byte[] lengthBytes = new byte[4];
				while (true)
				{
					readFully(stream, lengthBytes, 4);
					int length = (int)readBigEndian(lengthBytes, 0, 4);
					if (length < HEADER_LENGTH || length > MAX_FRAME_LENGTH)
					{
						throw new IOException("bad frame length " + length);
					}
					byte[] frame = new byte[length];
					readFully(stream, frame, length);
					Interlocked.Exchange(ref mLastReceiveTicks, DateTime.UtcNow.Ticks);
					byte[] body = new byte[length - HEADER_LENGTH];
					Array.Copy(frame, HEADER_LENGTH, body, 0, body.Length);
					onFrame handler = frameReceived;
					if (handler != null)
					{
						handler((ushort)readBigEndian(frame, 0, 2), readBigEndian(frame, 2, 4), (ushort)readBigEndian(frame, 6, 2), body);
					}
				}
			}
			catch (Exception)
			{
			}
			client.Close();
			bool lost;
			lock (mSendLock)
			{
				lost = mClient == client;
				if (lost)
				{
					mClient = null;
					mStream = null;
				}
			}
			if (lost && connectionLost != null)
			{
				connectionLost();
			}
		}

		private static void readFully(Stream stream, byte[] buffer, int count)
		{
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(buffer, read, count - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
				read += n;
			}
		}

		private static void writeBigEndian(byte[] buffer, int offset, uint value, int size)
		{
			for (int i = 0; i < size; i++)
			{
				buffer[offset + i] = (byte)(value >> (8 * (size - 1 - i)));
			}
		}

		private static uint readBigEndian(byte[] buffer, int offset, int size)
		{
			uint value = 0;
			for (int i = 0; i < size; i++)
			{
				value = (value << 8) | buffer[offset + i];
			}
			return value;
		}
	}
}
