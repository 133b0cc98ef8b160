/*
 * Shows one car entry in the picking list: a background region that swaps on selection, a car shot
 * loaded by id, a tier color, the level, a short name and a brand logo. The owning panel sets
 * these properties after instantiating the prefab.
 */
using UnityEngine;

public class PickingCarItemView : UIContainerItem
{
	 [SerializeField]
	private TextureRegion hft;
	 [SerializeField]
	private TextureRegion ࠇ;
	 [SerializeField]
	private Sprite ࡨ;
	 [SerializeField]
	private NativeTextSprite ࢱ;
	 [SerializeField]
	private NativeTextSprite hfu;
	 [SerializeField]
	private Sprite hfv;
	 [SerializeField]
	private BrandLogoView ࣁ;

	private bool isTouchDown;
	private int carId = -1;

	/// <summary>
	/// Records the press state so that NotifyTouchUp forwards a release only to an item that
	/// received the matching down.
	/// </summary>
	private void Awake()
	{
		touchableObject.SetDownEvent(() => { isTouchDown = true; });
		touchableObject.SetUpEvent(() => { isTouchDown = false; });
	}

	public void NotifyTouchUp(TouchWrapper touch)
	{
		if (isTouchDown) {
			touchableObject.NotifyUp(touch);
		}
	}

	public int CarId {
		get {
			return carId;
		}
		set {
			carId = value;
			// The shot arrives through a callback. A null shot leaves the previous image and scale
			// unchanged.
			CarShotManager.LoadShotByCarID(carId, delegate (TextureRegion shot) {
				if (shot != null) {
					ࡨ.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
					ࡨ.SetImageRegion(shot);
				}
			});
		}
	}

	public int tier {
		set {
			// Expects a 1-based tier, so tier 1 reads TIER_COLOR[0]. Only RGB is copied, so alpha
			// becomes the constructor's default of 1.
			Color color = GameConstant.TIER_COLOR[value - 1];
			hfv.meshWrapper.Color = new Color(color.r, color.g, color.b);
		}
	}

	public int level {
		set {
			hfu.text = value.ToString();
		}
	}

	public BrandLogoView brandLogo {
		get {
			return ࣁ;
		}
	}

	public string shortName {
		set {
			ࢱ.text = value;
		}
	}

	public void MakeSelected()
	{
		sprite.SetImageRegion(hft);
	}

	public void MakeUnSelected()
	{
		sprite.SetImageRegion(ࠇ);
	}

	public override Vector2 vectorSize {
		get {
			return new Vector2(185f, 144f);
		}
	}

}
