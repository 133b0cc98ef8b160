// Stand-in for Apache Thrift's TStreamTransport: a transport over an input and an output stream.
using System.IO;

namespace Thrift.Transport
{
	public class TStreamTransport : TTransport
	{
		protected Stream inputStream;
		protected Stream outputStream;

		public TStreamTransport(Stream inputStream, Stream outputStream)
		{
			this.inputStream = inputStream;
			this.outputStream = outputStream;
		}

		public override int Read(byte[] buf, int off, int len)
		{
			if (inputStream == null)
			{
				// Thrift throws a TTransportException (NotOpen) here; this stub throws a plain
				// IOException instead.
				throw new IOException("Cannot read from null inputstream");
			}
			return inputStream.Read(buf, off, len);
		}

		public override void Write(byte[] buf, int off, int len)
		{
			if (outputStream == null)
			{
				throw new IOException("Cannot write to null outputstream");
			}
			outputStream.Write(buf, off, len);
		}
	}
}
