/*
 * Picks the frame background and booster images from a frame level, and switches the frame and its
 * booster sprites to the depth-test shader when the mask flag is set. AvatarView creates this view
 * and feeds both properties.
 */
using UnityEngine;

public class AvatarFrameView : BaseMonoBehaviour
{
	public TextureRegion[] frameBackground;
	public TextureRegion[] frameBoosterBackground;
	
	[SerializeField]
	private Sprite[] frameBooster;
	
	private bool shaderState;
	
	public int frame {
		set {
			TextureRegion boosterBackground = null;
			// Integer division groups levels in pairs. 1–2 give background 1, 3–4 give background
			// 2, and 5–6 give background 3. For example, 4 gives (4-1)/2 = 1, so it uses
			// frameBackground[2] and frameBoosterBackground[1]. Zero, negatives and 7 or more fall
			// back to background 0.
			if (value <= 0)
			{
				this.sprite.SetImageRegion(frameBackground[0]);
			}
			else if ((value-1)/2 == 0)
			{
				this.sprite.SetImageRegion(frameBackground[1]);
				boosterBackground = frameBoosterBackground[0];
			}
			else if ((value-1)/2 == 1)
			{
				this.sprite.SetImageRegion(frameBackground[2]);
				boosterBackground = frameBoosterBackground[1];
			}
			else if ((value-1)/2 == 2)
			{
				this.sprite.SetImageRegion(frameBackground[3]);
				boosterBackground = frameBoosterBackground[2];
			}
			else
			{
				this.sprite.SetImageRegion(frameBackground[0]);
			}
			
			if (shaderState)
			{				
				this.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			}
			
			// The first `value` booster sprites are shown and the rest are hidden. For example, a
			// level of 3 shows indices 0 to 2.
			for (int i = 0; i < frameBooster.Length; i++)
			{
				frameBooster[i].gameObject.SetActive(i < value);
				frameBooster[i].SetImageRegion(boosterBackground);
				if (shaderState)
				{
					frameBooster[i].ChangeShaderTo("Lantevan2D/TransColorZGreater");
				}
			}
		}
	}
	
	public bool shaderMask{
		get {
			return shaderState;
		}
		set {
			if (value)
			{
				this.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
				
				for (int i = 0; i < frameBooster.Length; i++)
				{					
					if (shaderState)
					{
						frameBooster[i].ChangeShaderTo("Lantevan2D/TransColorZGreater");
					}
				}
			}
			shaderState = value;
		}
	}
}
