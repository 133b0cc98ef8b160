// Stand-in for Apache Thrift's TList: a list header (element type, count).
namespace Thrift.Protocol
{
	public struct TList
	{
		public TType ElementType { get; set; }
		public int Count { get; set; }

		public TList(TType elementType, int count)
		{
			ElementType = elementType;
			Count = count;
		}
	}
}
