// Stand-in for Apache Thrift's TMap: a map header (key type, value type, count).
namespace Thrift.Protocol
{
	public struct TMap
	{
		public TType KeyType { get; set; }
		public TType ValueType { get; set; }
		public int Count { get; set; }

		public TMap(TType keyType, TType valueType, int count)
		{
			KeyType = keyType;
			ValueType = valueType;
			Count = count;
		}
	}
}
