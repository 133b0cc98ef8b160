using Thrift.Collections;
using System.Net.Sockets;

namespace Thrift.Transport
{
    /// <summary>
    /// Subclasses override GetTransport to wrap a connection, for example with buffering or
    /// framing.
    /// </summary>
    public class TTransportFactory
    {
        /// <summary>
        /// Default implementation does simple pass-through.
        /// </summary>
        public virtual TTransport GetTransport(TTransport trans)
        {
            // The same instance is returned, so the caller keeps ownership of it.
            return trans;
        }
    }
}
