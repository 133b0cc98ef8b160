/*
 * Converts Thrift-generated objects to and from byte arrays in two encodings: CompactThrift uses
 * the compact protocol and BinThrift the binary protocol. Each deserialize wraps the input bytes
 * in a MemoryStream, builds a fresh T and lets its Read pull the fields through the protocol. Each
 * serialize lets Write push the fields into an empty MemoryStream and returns its contents. Bytes
 * must be read back with the same class that wrote them, because the two encodings differ.
 */
namespace BrariRio.Thrift
{
	using System.IO;
	using global::Thrift;
	using global::Thrift.Protocol;
	using global::Thrift.Transport;
	using global::Thrift.Collections;
	
	public static class CompactThrift 
	{
		public static T	deserialize<T>(byte[] ab) where T : global::Thrift.Protocol.TBase, new()
		{
			MemoryStream memory_stream = new MemoryStream(ab);
			TProtocol	protocol = new TCompactProtocol( new global::Thrift.Transport.TStreamTransport(memory_stream, memory_stream) );
			T	obj = new T();
			obj.Read(protocol);
			return	obj;
		}
		public static byte[] serialize(TBase source)
		{
			MemoryStream memory_stream = new MemoryStream();
			TProtocol	protocol = new TCompactProtocol( new global::Thrift.Transport.TStreamTransport(memory_stream, memory_stream) );
			source.Write(protocol);
			// ToArray returns every byte written to the stream, whatever its current position.
			return	memory_stream.ToArray();
		}
	}
	
	public static class BinThrift
	{
		public static T	deserialize<T>(byte[] ab) where T : global::Thrift.Protocol.TBase, new()
		{
			MemoryStream memory_stream = new MemoryStream(ab);
			TProtocol	protocol = new TBinaryProtocol( new global::Thrift.Transport.TStreamTransport(memory_stream, memory_stream) );
			T	obj = new T();
			obj.Read(protocol);
			return	obj;
		}
		public static byte[] serialize(TBase source)
		{
			MemoryStream memory_stream = new MemoryStream();
			TProtocol	protocol = new TBinaryProtocol( new global::Thrift.Transport.TStreamTransport(memory_stream, memory_stream) );
			source.Write(protocol);
			return	memory_stream.ToArray();
		}
	}
}
