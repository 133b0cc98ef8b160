/*
 * Holds the one featured ad: its large texture, click link, local image path and package name.
 * FTBannerAdSource.SetFeatureAd creates it, and GameAdShow.RefetchAds copies the values out one by
 * one. Each value is set only by the constructor.
 */
using UnityEngine;

namespace Lantevan.BannerAd
{
    public class FeatureADSource
    {
        //广告资源大图
        private Texture2D adTex;
        //点击广告后跳转的链接
        private string clickLink;
        //本地广告资源图片的路径
        private string localImagePath;
        //推荐app的包名
        private string packageName;

        //构造函数
        //paramaters： 广告资源背景大图，点击广告后跳转的链接，本地广告资源图片的路径，app包名
        public FeatureADSource(Texture2D adTex, string clickLink, string localImagePath, string packageName)
        {
            // Values are stored without checks. A null texture makes GameAdShow draw nothing.
            this.adTex = adTex;
            this.clickLink = clickLink;
            this.localImagePath = localImagePath;
            this.packageName = packageName;
        }

        //返回广告资源背景大图
        public Texture2D AdTex
        {
            get
            {
                return adTex;
            }
        }

        //返回点击广告后跳转的链接
        public string ClickLink
        {
            get
            {
                return clickLink;
            }
        }

        //返回本地广告资源图片的路径
        public string LocalImagePath
        {
            get
            {
                return localImagePath;
            }
        }

        //返回推荐app的包名
        public string PackageName
        {
            get
            {
                return packageName;
            }
        }
    }
}
