using Thrift.Protocol;

namespace BrariRio.ClientAPI
{
	/// <summary>
	/// Hands a decoded message to the handler for its type.
	/// </summary>
	public interface IGameMessageCracker
	{
		void dispatch(TBase message, object ctx);
	}
}
