/*
 * Settings for the ads server: its base address and JSON content type, plus the base class
 * defaults.
 */
namespace Lantevan.Transport
{
    public class AdsTransportConfig : TransportConfig
    {
		public const string BASE_URL 					= "http://ads.example:8080/ads-server/";
		
		private const string CONTENT_TYPE 				= "text/json";
        
        public AdsTransportConfig():base(BASE_URL,CONTENT_TYPE)
        {
            
        }
    }
}
