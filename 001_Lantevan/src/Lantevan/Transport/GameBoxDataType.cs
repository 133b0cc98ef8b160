/*
 * Plain data shapes for server replies: a first-page ad with its image and market links, banner or
 * icon entries, a message and an upgrade notice. GameboxTransport fills FirstPageAd with
 * JsonMapper. Public fields and parameterless constructors let the mapper set members by name.
 */
using System.Collections.Generic;

namespace Lantevan.Transport
{
    public class FirstPageAd
    {
        public int version;
        /// <summary>
        /// Arrives apart from imagelinks, and nothing here checks that it matches that list's
        /// count.
        /// </summary>
        public int numberofimages;
        public int fps;
        public string marketlink;
        public List<ImageLink> imagelinks;

        public string realMLink;
        public string httpLink;

        public string paymentPackage;

        public string country;
        public string buildType;

        public string prefixLink;
        public FirstPageAd()
        {
        }

        /// <summary>
        /// Each image link maps from a JSON object with an imagelink member, not from a bare
        /// string.
        /// </summary>
        public class ImageLink
        {
            public string imagelink;
            public ImageLink()
            {}
        }
    }

    public class GameAdBanner
    {
        // for icon 
        public string iconLink;
        public string desc;
        public string marketLink;
        public string httpLink;
        public string gameName;
        public string packageName;

        // for the banner interstitial ad
        public string bannerLink;

        public bool isNeedNoti;
        public bool isCleanAble;
        public bool isAppearOnce;

		/// <summary>
		/// These two start as empty strings, unlike the other string fields, so they read as empty
		/// rather than null when not set.
		/// </summary>
		public string featureHLink =string.Empty;
		public string featureSLink =string.Empty;
    }



    public class GameAdMessage
    {
        public string title;
        public string desc;
        public string httpLink;
        public int msgVersion;
        public string ownerPackageName;
        public string dpn;
    }

    public class GameAdUpgrade
    {
        public string title;
        public string desc;
        public string marketLink;
        public string httpLink;
        public string ownerPackageName;
        /// <summary>
        /// Both are strings rather than bool or int, so any parsing is up to the code that reads
        /// them.
        /// </summary>
        public string isForceUpgrade;
        public string upVersion;
        public string dpn;
    }

}
