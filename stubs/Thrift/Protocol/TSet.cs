// Stand-in for Apache Thrift's TSet: a set header (element type, count).
namespace Thrift.Protocol
{
	public struct TSet
	{
		public TType ElementType { get; set; }
		public int Count { get; set; }

		public TSet(TType elementType, int count)
		{
			ElementType = elementType;
			Count = count;
		}
	}
}
