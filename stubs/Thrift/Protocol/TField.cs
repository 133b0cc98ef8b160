// Stand-in for Apache Thrift's TField: a field header (name, wire type, id).
namespace Thrift.Protocol
{
	public struct TField
	{
		public string Name { get; set; }
		public TType Type { get; set; }
		public short ID { get; set; }
	}
}
