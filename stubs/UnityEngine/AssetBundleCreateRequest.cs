// Stand-in for Unity's AssetBundleCreateRequest: a bundle made from bytes, ready when isDone.
namespace UnityEngine
{
	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle mBundle;

		public AssetBundle assetBundle
		{
			get { return mBundle; }
		}
	}
}
