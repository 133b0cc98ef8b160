/*
 * Shows a tier panel: a coloured frame with a "T" label, a number and an icon, which fade together
 * through fAlpha.
 */
using UnityEngine;

public class TPanelView : MonoBehaviour
{
	[SerializeField]
	private RectMesh mFrameSprite = null;
	[SerializeField]
	private NativeTextSprite mFrameType = null;
	[SerializeField]
	private NativeTextSprite mTime = null;
	[SerializeField]
	private Sprite mIcon = null;

	private int frameType;
	private int time;

	// The top of the range nPeriod counts in; the panel shows only the count.
	public int maxValue;

	public int nFrameType
	{
		get
		{
			return this.frameType;
		}
		set
		{
			this.mFrameType.text = "T" + value;
			float alpha = this.mFrameSprite.Color.a;
			// The value is 1-based into GameConstant.TIER_COLOR, so tier 3 shows "T3" with colour
			// index 2, and the frame keeps its current alpha.
			Color col = GameConstant.TIER_COLOR[value - 1];
			this.mFrameSprite.Color = new Color(col.r, col.g, col.b, alpha);
			this.frameType = value;
		}
	}

	public int nPeriod
	{
		get
		{
			return this.time;
		}
		set
		{
			this.mTime.text = string.Empty + value;
			this.time = value;
		}
	}

	public float fAlpha
	{
		set
		{
			this.mFrameSprite.alpha = value;
			this.mFrameType.textMesh.alpha = value;
			this.mTime.textMesh.alpha = value;
			this.mIcon.meshWrapper.alpha = value;
		}
	}
}
