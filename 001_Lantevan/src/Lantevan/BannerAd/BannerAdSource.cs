/*
 * Holds one banner ad entry: its texture, package name, link, description text, icon link and
 * local image path. FTBannerAdSource.AddBannerAds gathers entries into a shared list. The
 * constructor sets each value once, and the getters only read them. isBanner and order stay public
 * and writable.
 */
using UnityEngine;

namespace Lantevan.BannerAd
{
    public class BannerAdSource
    {
        private Texture2D texture;
        private string packageName;
        private string url;
        private string description;
        private string iconUrl;
        private string imagePath;
        /// <summary>
        /// Fixed by the constructor and readable directly.
        /// </summary>
        public readonly bool IsEnabled;
        // Whether the ad draws as a whole banner rather than icon and text, and its place in the
        // slide list as reported on a click.
        public bool isBanner;
        public string order;
        
        /// <summary>
        /// Stores every argument as given, with no null checks.
        /// </summary>
        public BannerAdSource(Texture2D texture, string packageName, string url, string description, string iconUrl, string imagePath, bool isEnabled)
        {
            this.texture = texture;
            this.packageName = packageName;
            this.url = url;
            this.description = description;
            this.iconUrl = iconUrl;
            this.imagePath = imagePath;
            IsEnabled = isEnabled;
        }

        public Texture2D Texture
        {
            get { return texture; }
        }

        public string PackageName
        {
            get { return packageName; }
        }

        public string Url
        {
            get { return url; }
        }

        public string Description
        {
            get { return description; }
        }

        public string IconUrl
        {
            get { return iconUrl; }
        }

        public string ImagePath
        {
            get { return imagePath; }
        }
    }

}
