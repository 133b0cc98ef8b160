/*
 * Shows a text prompt with an OK button and an optional No button, configured through Setup with a
 * MessageDialogSetting. Each button runs its callback and then hides the dialog. OnShow pops the
 * panel in from zero scale while it fades a black mask to 70% opacity over 0.2 seconds.
 */
using System;
using UnityEngine;

public class MessageDialog : IDialog
{
	[SerializeField]
	CommonButton btn_ok;
	[SerializeField]
	CommonButton btn_no;
	[SerializeField]
	NativeTextSprite text_tip;
	[SerializeField]
	RGBARectangle mask_rect;
	[SerializeField]
	Sprite item_root;
	
	void Awake()
	{
		mask_rect.touchableObject.SetDownEvent(() => true);
	}

	public void SetOkEvent( Action e )
	{
		// The callback runs before Hide, and a null callback just hides the dialog.
		btn_ok.touchableObject.SetClickEvent(() => 
		                                     {
			if ( e != null )
				e();
			Hide();
		});
	}
	
	public void SetNoEvent( Action e )
	{
		btn_no.touchableObject.SetClickEvent(() => 
		                                     {
			if ( e != null )
				e();
			Hide();
		});
	}

	public void Setup( MessageDialogSetting setting )
	{
		SetOkEvent( setting.ok_event );
		SetNoEvent( setting.no_event );
		text_tip.SetTextWithLimitWidth( setting.tip, 450f );
		// One-button mode hides No and moves OK to x 0; otherwise OK sits at x 123 beside No.
		if ( setting.is_one_btn )
		{
			btn_no.gameObject.SetActive( false );
			btn_ok.transform.localPosition = new Vector3(0f, -82f, -1f);
		}
		else
		{
			btn_no.gameObject.SetActive( true );
			btn_ok.transform.localPosition = new Vector3(123f, -82f, -1f);
		}
	}

	protected override void OnShow ()
	{
		gameObject.SetActive( true );
		iTween.Stop ( item_root.gameObject );
		item_root.transform.localScale = new Vector3( 0f, 0f, 1f );
		mask_rect.meshWrapper.Color = new Color( 0f, 0f, 0f, 0f );
		iTween.ScaleTo ( item_root.gameObject, iTween.Hash ( "scale", new Vector3( 1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo ( gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	/// <summary>
	/// iTween's onupdate calls this method by name, so renaming it stops the mask fade.
	/// </summary>
	void OnMaskUpdate( float val )
	{
		mask_rect.meshWrapper.Color = new Color( 0f, 0f, 0f, val );
	}

	protected override void OnHide ()
	{
		iTween.Stop ( item_root.gameObject );
		gameObject.SetActive( false );
	}

	public bool isVisible()
	{
		return this.gameObject.activeInHierarchy;
	}
}
