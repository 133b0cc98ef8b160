/*
 * Settings for the gamebox server: its base address and JSON content type. Encoding, timeout and
 * version come from the TransportConfig defaults.
 */
namespace Lantevan.Transport
{
    public class GameBoxTransportConfig : TransportConfig
    {
        #region DATA
        private const string BASE_URL = "http://gamebox.example:8080/gamebox-server/";
        private const string CONTENT_TYPE = "text/json";
        #endregion
        //-------------------------------------------------------------
		public GameBoxTransportConfig() : base(BASE_URL, CONTENT_TYPE)
        {

        }
    }
}
