/*
 * A game client whose two constructors pass the base class a new TCPResponsor, one of them also
 * passing a heartbeat interval.
 */
using BrariRio.Transport.TransportAPI;
using BrariRio;

namespace BrariRio.API
{
    public class TcpGameClient : AbstractGameClient
    {
        public TcpGameClient():base(new TCPResponsor())
        {
        }

        public TcpGameClient(int heartBeatInterval) : base(heartBeatInterval, new TCPResponsor())
        {
        }
    }
}
