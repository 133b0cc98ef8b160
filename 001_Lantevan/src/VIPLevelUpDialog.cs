/*
 * Announces a new VIP level. Setup shows the level badge and the days left, builds three benefit
 * lines whose format keys and values depend on the level, wires the two buttons, and parks the bar
 * object enlarged and hidden. Showing runs a chain of callbacks: the mask fade ends by sliding the
 * panel into place, and that slide ends by revealing the bar. A coroutine then shrinks the bar
 * into position and plays a sound and a particle effect. OnHide cuts the chain short and
 * deactivates the object.
 */
using System.Collections;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class VIPLevelUpDialog : IDialog
{
	[SerializeField] RGBARectangle blackMask;
	[SerializeField] Sprite dialog;
	[SerializeField] TextureRegion[] vipImageRegions;
	[SerializeField] Sprite vipImage;
	[SerializeField] NativeTextSprite lastDayText;
	[SerializeField] NativeTextSprite descriptionText1;
	[SerializeField] NativeTextSprite descriptionText2;
	[SerializeField] NativeTextSprite descriptionText3;
	[SerializeField] CommonButton moreButton;
	[SerializeField] CommonButton okButton;

    [SerializeField] GameObject vipBar;
    [SerializeField] ParticleSystem starEff1;

	void Awake ()
	{
		// Returning true lets the mask take every press while the dialog is up.
		blackMask.touchableObject.SetDownEvent(() => true);
	}

    #region Public
    public void Setup(VIPLevelUpDialogSetting vipLevelUpDialogSetting)
	{
        var vipFavour = vipLevelUpDialogSetting.favour;

        VIPLevel = vipFavour.lv;
        LastDay = vipFavour.LastDay;

		string des1 = string.Empty;
		string des2 = string.Empty;
		string des3 = string.Empty;

		// Percent values are (1 - factor) * 100, truncated by the int cast; a ShopDiscounts of
		// 0.75 prints 25. A level other than 1 to 6 leaves all three lines empty.
		switch (vipFavour.lv) 
		{
		case 1:
			des1 = string.Format(StringConfig.GetString ("DialogVIPDes1"), (int)vipFavour.GoldReward);
            des2 = string.Format(StringConfig.GetString("DialogVIPDes2"), (int)((1 - vipFavour.SpReduce) * 100));
			des3 = StringConfig.GetString ("DialogVIPDes3");
			break;
		case 2:
            des1 = string.Format(StringConfig.GetString("DialogVIPDes4"), (int)((1 - vipFavour.ShopDiscounts) * 100));
            des2 = string.Format(StringConfig.GetString("DialogVIPDes5"), (int)((1 - vipFavour.BlackmarketDiscounts) * 100));
			des3 = StringConfig.GetString ("DialogVIPDes6");
			break;
		case 3:
            des1 = string.Format(StringConfig.GetString("DialogVIPDes7"), (int)((1 - vipFavour.BlackmarketRefreshDiscounts) * 100));
            des2 = string.Format(StringConfig.GetString("DialogVIPDes8"), (int)((1 - vipFavour.BlackmarketRefreshDiscounts) * 100));
            des3 = string.Format(StringConfig.GetString("DialogVIPDes9"), (int)vipFavour.RacingTicketReward);
			break;
		case 4:
			des1 = string.Format (StringConfig.GetString ("DialogVIPDes1"), (int)vipFavour.GoldReward);
			des2 = string.Format (StringConfig.GetString ("DialogVIPDes2"), (int)((1 - vipFavour.SpReduce) * 100));
			des3 = string.Format (StringConfig.GetString ("DialogVIPDes5"), (int)((1 - vipFavour.BlackmarketDiscounts) * 100));
			break;
		case 5:
			des1 = string.Format (StringConfig.GetString ("DialogVIPDes4"), (int)((1 - vipFavour.ShopDiscounts) * 100));
			des2 = string.Format (StringConfig.GetString ("DialogVIPDes2"), (int)((1 - vipFavour.SpReduce) * 100));
			des3 = string.Format(StringConfig.GetString("DialogVIPDes8"), (int)((1 - vipFavour.BlackmarketRefreshDiscounts) * 100));
			break;
		case 6:
			des1 = string.Format (StringConfig.GetString ("DialogVIPDes1"), (int)vipFavour.GoldReward);
			des2 = string.Format (StringConfig.GetString ("DialogVIPDes2"), (int)((1 - vipFavour.SpReduce) * 100));
			des3 = string.Format (StringConfig.GetString ("DialogVIPDes5"), (int)((1 - vipFavour.BlackmarketDiscounts) * 100));
			break;
		}

		ShowDescriptions (des1, des2, des3);
		SetMoreEvent(vipLevelUpDialogSetting.levelUpHandler);
		SetOKEvent(vipLevelUpDialogSetting.quitHandler);

        // The bar starts at four times its size at fitted (450, 150) and inactive.
        // RoutineAniVIPBar later shrinks it to scale 1 at fitted (0, 0), and OnShow does not reset
        // it, so Setup must run before each Show for the bar to replay.
        vipBar.transform.localScale = new Vector3(4, 4, 1);
        Vector3 vipBarPos = Camera2D.Instance.FitPosition (new Vector3 (450, 150, -5));
        vipBar.transform.localPosition = vipBarPos;
        vipBar.SetActive(false);
    }

	int VIPLevel{
		set{
			// Level n uses vipImageRegions[n - 1]; any level outside 1 to the array length clears
			// the badge instead.
			if (value >= 1 && value <= vipImageRegions.Length){
				vipImage.SetImageRegion(vipImageRegions[value - 1]);
			} else {
				vipImage.SetImageRegionToNull();
			}
		}
	}

	int LastDay {
		set {
			// Only counts above one use the plural key; 1, 0 and negative counts all use the
			// singular one.
			if (value > 1){
				lastDayText.text = string.Format(StringConfig.GetString("DialogLastDays"), value);
			} else {				
				lastDayText.text = string.Format(StringConfig.GetString("DialogLastDay"), value);
			}		
		}
	}
    #endregion

	#region Private
	void ShowDescriptions (string str, string str2, string str3)
	{
		descriptionText1.text = str;
		descriptionText2.text = str2;
		descriptionText3.text = str3;
	}

	void SetMoreEvent (System.Action onMoreclick)
	{
		// The handler runs before Hide; a null handler makes the button only close the dialog.
		moreButton.touchableObject.SetClickEvent (delegate() {
			if(onMoreclick != null){
				onMoreclick ();
			}

			Hide();
		});
	}

	void SetOKEvent (System.Action onOkClick)
	{
		okButton.touchableObject.SetClickEvent (delegate() {

			if(onOkClick != null){
				onOkClick ();
			}

			Hide();
		});
	}
	#endregion
	
	#region Anim
	protected override void OnShow ()
	{
		gameObject.SetActive (true);
		//Anim
		iTween.Stop (dialog.gameObject);
		//init
		Vector3 dialogPos = Camera2D.Instance.FitPosition (new Vector3 (0, 500, -1));
		// The panel starts at fitted (0, 500), above its resting spot at fitted (0, 0), and moves
		// only after the mask fade completes.
		dialog.transform.localPosition = dialogPos;
		blackMask.meshWrapper.Color = new Color (0, 0, 0, 0);
		// After 0.5 s, with alpha at 0.902, oncomplete calls AniDialog on this object.
		// OnMaskUpdate and AniDialog are found by name, so renaming either one breaks the chain.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.902f, "time", 0.5f,
			"onupdate", "OnMaskUpdate", "oncomplete", "AniDialog"));
	}
	
	void OnMaskUpdate (float alpha)
	{
		blackMask.meshWrapper.Color = new Color (0, 0, 0, alpha);
	}
	
	void AniDialog ()
	{
		Vector3 originPos = Camera2D.Instance.FitPosition(new Vector3(0, 0, -1));
		// The tween runs on the panel object, so oncompletetarget sends the AniVIPBar call back to
		// this object, where that method lives.
		iTween.MoveTo (dialog.gameObject, iTween.Hash ("position", originPos, "islocal", true, "time", 0.5f,
		                                               "easetype", iTween.EaseType.easeOutElastic, "oncompletetarget", gameObject, "oncomplete", "AniVIPBar"));
	}

    void AniVIPBar()
    {
        vipBar.SetActive(true);

        // A coroutine lets the sound and particles wait 0.1 s into the bar's 0.25 s bounce.
        StartCoroutine(RoutineAniVIPBar());
    }

    IEnumerator RoutineAniVIPBar()
    {
        iTween.ScaleTo(vipBar, iTween.Hash("islocal", true, "scale", Vector3.one, "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce));
        Vector3 pos = Camera2D.Instance.FitPosition(new Vector3(0, 0, -5));
        iTween.MoveTo(vipBar, iTween.Hash("islocal", true, "position", pos, "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.1f);
        AudioController.Play("gaizhang");
        starEff1.Play();
    }

	protected override void OnHide ()
	{
		// Besides the panel tween, the particle effect and any pending coroutine are stopped, so a
		// close within the first 0.1 s keeps the sound from playing.
		iTween.Stop (dialog.gameObject);

        starEff1.Stop();

        StopAllCoroutines();

        gameObject.SetActive(false);
	}
	#endregion
	
	public bool isVisible(){
		return gameObject.activeInHierarchy;
	}
}
