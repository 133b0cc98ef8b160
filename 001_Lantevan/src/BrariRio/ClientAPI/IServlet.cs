using Thrift.Protocol;

namespace BrariRio.ClientAPI
{
	/// <summary>
	/// Receives the messages the server pushes under the service number getID returns.
	/// </summary>
	public interface IServlet
	{
		int getID();

		void onInfo(TBase info);

		TBase onRequest(TBase request);
	}
}
