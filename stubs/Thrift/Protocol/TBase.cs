// Stand-in for Apache Thrift's TBase: a struct that reads and writes itself through a protocol.
namespace Thrift.Protocol
{
	public interface TBase
	{
		void Read(TProtocol iprot);
		void Write(TProtocol oprot);
	}
}
