// Stand-in for Unity's AssetBundleRequest: an asset loaded from a bundle, ready when isDone.
namespace UnityEngine
{
	public class AssetBundleRequest : AsyncOperation
	{
		internal Object mAsset;

		public Object asset
		{
			get { return mAsset; }
		}
	}
}
