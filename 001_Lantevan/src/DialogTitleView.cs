/*
 * Shows a dialog's title image: SetTitle loads the TextureRegion of the given name from
 * CommonDialog2AssetManager and puts it on the sprite.
 */
using UnityEngine;
using System;

/// <summary>
/// 对话框标题
/// </summary>
public class DialogTitleView : BaseMonoBehaviour
{
	[SerializeField]
	private TextureRegion[] _titleTextureRegions;

	/// <summary>
	/// 设置标题
	/// </summary>
	public void SetTitle(String titleImageName)
	{
		sprite.SetImageRegion(CommonDialog2AssetManager.Load(titleImageName, typeof(TextureRegion)) as TextureRegion);
	}
}
