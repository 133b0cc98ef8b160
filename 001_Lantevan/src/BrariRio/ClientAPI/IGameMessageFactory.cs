using Thrift.Protocol;

namespace BrariRio.ClientAPI
{
	/// <summary>
	/// Numbers message classes for the wire and turns bodies back into messages.
	/// </summary>
	public interface IGameMessageFactory
	{
		short getIndex(TBase message);

		byte[] serialize(TBase message);

		TBase create(int index, byte[] data);
	}
}
