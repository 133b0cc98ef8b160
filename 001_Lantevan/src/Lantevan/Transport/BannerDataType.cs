/*
 * Defines two request objects that describe the calling app, region and device. GameboxTransport
 * turns FirstPageAdRemote into JSON.
 */
namespace Lantevan.Transport
{
    public class BannerAdRemote
    {

        public string buildType = "DEFAULT";
        public string pname = string.Empty;
        public string con = "US";
        public string lan = "ENGLISH";
        public int os = 10;
        public string imsi = string.Empty;
        public string imei = string.Empty;

        /// <summary>
        /// Private, so instances come only from Create, which sets every field except buildType;
        /// buildType stays "DEFAULT".
        /// </summary>
        private BannerAdRemote()
        {}

        /// <summary>
        /// Optional arguments default to empty identifiers and os 10. For example,
        /// Create("pkg","US","ENGLISH") leaves imsi and imei empty and sets os to 10.
        /// </summary>
        public static BannerAdRemote Create(string packageName, string country, string lan, string imsi = "", string imei = "",int osVersion = 10)
        {
            BannerAdRemote ret = new BannerAdRemote();
            ret.pname = packageName;
            ret.con = country;
            ret.lan = lan;
            ret.imsi = imsi;
            ret.imei = imei;
			ret.os = osVersion;
            return ret;
        }
    }
    public class FirstPageAdRemote
    {
		public bool isPortrait = false;
		public string country = "US";
		public string buildType = "DEFAULT";
		public int os = 10;
		public string pname = string.Empty;

        /// <summary>
        /// Keeps the field defaults: not portrait, US, DEFAULT build, os 10 and an empty package
        /// name.
        /// </summary>
        public FirstPageAdRemote () {}
        public FirstPageAdRemote ( bool isPortrait, string country, string buildType, int os, string pname)
        {
            this.isPortrait = isPortrait;
            this.country = country;
            this.buildType = buildType;
            this.os = os;

            this.pname = pname;
        }
    }
}
