// Stand-in for Apache Thrift's TStruct: a struct header (its name only).
namespace Thrift.Protocol
{
	public struct TStruct
	{
		public string Name { get; set; }

		public TStruct(string name)
		{
			Name = name;
		}
	}
}
