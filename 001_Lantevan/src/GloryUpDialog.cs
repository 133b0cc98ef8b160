/*
 * Shows a modal that announces a new glory level and, when the amount is positive, a reward. Setup
 * must run before each Show: it passes the level to the badge view created in Awake, wires the OK
 * button, hides the badge at four times its size, and fills in the reward panel. Showing starts a
 * chain of callbacks. The mask fades in over 0.5 s, then AniDialog drops the dialog from y=500 to
 * the centre, then AniGloryBar shrinks the badge into place. A sound and a particle effect follow
 * 0.1 s later. OnHide stops the dialog tween, the particles and the coroutine before it
 * deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class GloryUpDialog : IDialog
{
	[SerializeField]
	private RGBARectangle	m_mask;
	[SerializeField]
	private GameObject		m_dialog;
	[SerializeField]
	private CommonButton	m_okButton;
	
	[SerializeField]
	private GameObject		m_gloryRate;
	[SerializeField]
	private ParticleSystem	m_effect;

	[SerializeField]
	private GameObject		m_gloryGoaler;
	private BigGloryView	m_gloryGoalerInstance;

	[SerializeField]
	private GameObject		m_gloryReward;
	[SerializeField]
	private AwardView		m_gloryRewardAwardView;
	[SerializeField]
	private NativeTextSprite	m_okText;

	#region Unity lifecycle
	private void Awake()
	{
		m_mask.touchableObject.SetDownEvent(()=>{return true;});

		// Creates one BigGloryView from the prefab and parents it under the badge holder. The
		// glory setter writes to this instance, so Setup cannot run before Awake has.
		m_gloryGoalerInstance = ((GameObject)GameObject.Instantiate(m_gloryGoaler)).GetComponent<BigGloryView>();
		m_gloryGoalerInstance.transform.parent = m_gloryRate.transform;
		m_gloryGoalerInstance.transform.localPosition = new Vector3(0f, -7.5f, 0f);
		m_gloryGoalerInstance.transform.localScale = new Vector3(1.25f, 1.25f, 1f);
	}
	#endregion

	public void Setup(GloryUpDialogSetting e)
	{
		glory = e.gloryLevel;
		SetOKEvent(e.callback);

		// Starts at 4x scale and hidden, so that RoutineAniGloryBar can shrink it to scale 1 like
		// a stamp landing.
		m_gloryRate.transform.localScale = new Vector3(4f,4f,1f);
		Vector3 position = Camera2D.Instance.FitPosition(new Vector3(0f, 290f, -5f));
		m_gloryRate.transform.localPosition = position;
		m_gloryRate.SetActive(false);

		// The reward panel and the "reward" button label appear only when awardAmount is above
		// zero; zero or a negative amount gives the plain OK label.
		m_gloryReward.SetActive(e.awardAmount > 0);
		m_gloryRewardAwardView.Type = e.awardType;
		m_gloryRewardAwardView.Value = e.awardAmount;

		if(e.awardAmount > 0)
			m_okText.text = StringConfig.GetString("LabelREWARD");
		else
			m_okText.text = StringConfig.GetString("LabelOK2");
	}

	public int glory
	{
		set{m_gloryGoalerInstance.glory = value;}
	}

	/// <summary>
	/// Each Setup replaces the click handler. The callback, if not null, runs before the dialog
	/// hides itself.
	/// </summary>
	private void SetOKEvent(System.Action callback)
	{
		System.Action cb = callback;
		m_okButton.touchableObject.SetClickEvent(()=>{
			if(cb != null)
				cb();
			Hide();
		});
	}

	protected override void OnShow()
	{
		base.gameObject.SetActive(true);
		iTween.Stop(m_dialog);
		Vector3 position = Camera2D.Instance.FitPosition(new Vector3(0f, 500f, -1f));
		m_dialog.transform.localPosition = position;

		m_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		// iTween calls OnMaskUpdate on this object by name every frame with the alpha, and
		// AniDialog by name when done. Renaming those methods silently breaks the chain.
		iTween.ValueTo(gameObject, iTween.Hash ("from",0f, "to",0.902f, "time",0.5f, 
			"onupdate","OnMaskUpdate", "oncomplete","AniDialog"));
	}

	private void OnMaskUpdate(float v)
	{
		m_mask.meshWrapper.Color = new Color(0f, 0f, 0f, v);
	}

	private void AniDialog()
	{
		Vector3 position = Camera2D.Instance.FitPosition(new Vector3(0f, 0f, -1f));
		// The tween runs on m_dialog, so oncompletetarget points the completion call back at this
		// object, where AniGloryBar is defined.
		iTween.MoveTo(m_dialog, iTween.Hash("position",position, "islocal",true, "time",0.5f, 
			"easetype",iTween.EaseType.easeOutElastic, 
			"oncompletetarget",gameObject, "oncomplete","AniGloryBar"));
	}

	private void AniGloryBar()
	{
		m_gloryRate.SetActive(true);
		StartCoroutine(RoutineAniGloryBar());
	}

	private IEnumerator RoutineAniGloryBar()
	{
		iTween.ScaleTo(m_gloryRate, iTween.Hash("islocal",true, 
			"scale",Vector3.one, "time",0.25f, "EaseType",iTween.EaseType.easeOutBounce));
		// The end position is a fixed local (0, 90, -5) and is not passed through FitPosition,
		// unlike the start position set in Setup.
		Vector3 dir = new Vector3(0f, 90f, -5f);
		iTween.MoveTo(m_gloryRate, iTween.Hash("islocal",true, 
			"position",dir, "time",0.25f, "EaseType",iTween.EaseType.easeOutBounce));

		// Sound and particles start 0.1 s in, while the 0.25 s shrink is still running.
		yield return new WaitForSeconds(0.1f);

		AudioController.Play("gaizhang");
		m_effect.Play();
	}

	protected override void OnHide()
	{
		iTween.Stop(m_dialog);
		m_effect.Stop();
		StopAllCoroutines();
		base.gameObject.SetActive(false);
	}

	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
}
