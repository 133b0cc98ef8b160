// Stand-in for Apache Thrift's TTransport: the byte channel a protocol reads and writes.
using System.IO;

namespace Thrift.Transport
{
	public abstract class TTransport
	{
		public abstract int Read(byte[] buf, int off, int len);

		public abstract void Write(byte[] buf, int off, int len);

		/// <summary>
		/// Reads exactly len bytes; running out of input first throws EndOfStreamException.
		/// </summary>
		public int ReadAll(byte[] buf, int off, int len)
		{
			int got = 0;
			while (got < len)
			{
				int ret = Read(buf, off + got, len - got);
				if (ret <= 0)
				{
					throw new EndOfStreamException("Cannot read, remote side has closed");
				}
				got += ret;
			}
			return got;
		}

		public void Write(byte[] buf)
		{
			Write(buf, 0, buf.Length);
		}
	}
}
