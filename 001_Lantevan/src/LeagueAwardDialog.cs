/*
 * Shows a league result: the rank, a brand name and description, and a currency reward plus a
 * glory reward that count up from zero. Setup fills in every field, stores the reward targets and
 * hides the second panel at 4x scale. Showing fades the mask in, drops the first panel to the
 * centre, then calls AniRollNumber. That starts two 0.5 s count-ups and, at the same time, stamps
 * the second panel in with a sound and particles. The claim button runs the callback and then
 * hides the dialog.
 */
using UnityEngine;
using System.Collections;
using Lantevan.JallaBex.Protocol.Common;

public class LeagueAwardDialog : IDialog
{
	[SerializeField]
	private RGBARectangle	m_mask;

	[SerializeField]
	private GameObject		m_dialog1;

	[SerializeField]
	private Sprite			m_ranknumber;
	[SerializeField]
	private TextureRegion[]	m_rankNumberImage;
	[SerializeField]
	private NativeTextSprite		nextText;
	[SerializeField]
	private NativeTextSprite		m_numberText;
	
	[SerializeField]
	private AwardView		m_awardView1;
	[SerializeField]
	private AwardView		m_awardView2;

	[SerializeField]
	private BrandLogoView	m_brand;
	[SerializeField]
	private NativeTextSprite		m_carInfo;
	[SerializeField]
	private CommonButton	m_claimButton;

	[SerializeField]
	private GameObject		m_dialog2;
	[SerializeField]
	private ParticleSystem	m_effect;

	private int				m_currency;
	private int				m_glory;

	#region Unity lifecycle
	private void Awake()
	{
		m_mask.touchableObject.SetDownEvent(()=>{return true;});
	}
	#endregion

	public void Setup(LeagueAwardDialogSetting e)
	{
		rank = e.rank;
		SetAward(e.awardType, e.awardAmount, e.glory);
		SetCarInfo(e.title, e.description);
		SetRewardEvent(e.callback);

		m_dialog2.transform.localScale = new Vector3(4f,4f,1f);
		Vector3 position = Camera2D.Instance.FitPosition(new Vector3(0f, -200f, 0f));
		m_dialog2.transform.localPosition = position;
		m_dialog2.SetActive(false);
	}

	/// <summary>
	/// Ranks 1 to 3 use an image, taken from m_rankNumberImage[rank - 1], so the array needs at
	/// least three entries. A rank of 0 or below clears the image. Ranks above 3 are shown as
	/// digits with an English ordinal suffix.
	/// </summary>
	private int rank
	{
		set
		{
			m_ranknumber.gameObject.SetActive(value <= 3);
			m_numberText.gameObject.SetActive(value > 3);
			nextText.gameObject.SetActive(value > 3);
			
			if(value <= 3)
			{
				if(value <= 0)
					m_ranknumber.SetImageRegionToNull();
				else
					m_ranknumber.SetImageRegion(m_rankNumberImage[value - 1]);
			}
			else
			{
				// The last digit picks the suffix, and the last two digits catch the teen
				// exceptions. For example, 22 gives 2 and "nd", 112 gives 12 and "th", and 101
				// gives "st".
				int indexUnit = value % 10;
				int tenDigit = value / 10;
				
				m_numberText.text = value.ToString();
				
				if(indexUnit == 1)
				{
					if(value % 100 == 11)
						nextText.text = "th";
					else
						nextText.text = "st";
				}
				else if(indexUnit == 2)
				{
					if(value % 100 == 12)
						nextText.text = "th";
					else
						nextText.text = "nd";
				}
				else if(indexUnit == 3)
				{
					if(value % 100 == 13)
						nextText.text = "th";
					else
						nextText.text = "rd";
				}
				else
				{
					nextText.text = "th";
				}
				
				// Text scale shrinks as the digit count grows. tenDigit is value / 10, so 4 to 9
				// give 0.5, 10 to 99 give 0.4, 100 to 999 give 0.3, and 1000 and up give 0.2.
				if(tenDigit < 1)
					m_numberText.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
				else if(tenDigit < 10)
					m_numberText.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
				else if(tenDigit < 100)
					m_numberText.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
				else
					m_numberText.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
			}
		}	
	}

	/// <summary>
	/// Both views start at 0, and the targets are kept in m_currency and m_glory for AniRollNumber
	/// to count up to. The second view is always the Glory type, whatever type the first one has.
	/// </summary>
	private void SetAward(Lantevan.JallaBex.Protocol.Common.AwardType type, int currency, int glory)
	{
		m_awardView1.Type = type;
		m_currency = currency;
		m_awardView1.Value = 0;

		m_awardView2.Type = AwardType.Glory;
		m_glory = glory;
		m_awardView2.Value = 0;
	}

	private void SetCarInfo(string brand, string carInfo)
	{
		m_brand.brandName = brand;
		m_carInfo.text = carInfo;
	}

	private void SetRewardEvent(System.Action callback)
	{
		System.Action cb = callback;
		m_claimButton.touchableObject.SetClickEvent(()=>{
			if(cb != null)
				cb();
			Hide();
		});
	}

	protected override void OnShow()
	{
		base.gameObject.SetActive(true);
		iTween.Stop(m_dialog1);
		Vector3 position = Camera2D.Instance.FitPosition(new Vector3(0f, 500f, -1f));
		m_dialog1.transform.localPosition = position;

		m_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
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
		// When the drop finishes, iTween calls AniRollNumber by name on this object.
		iTween.MoveTo(m_dialog1, iTween.Hash("position",position, "islocal",true, "time",0.5f, 
			"easetype",iTween.EaseType.easeOutElastic, 
			"oncompletetarget",gameObject, "oncomplete","AniRollNumber"));
	}

	private void AniRollNumber()
	{
		// Both count-ups are linear over 0.5 s with int endpoints, and their update handlers take
		// int values, which they write into the award views.
		iTween.ValueTo(gameObject, iTween.Hash("from",0, "to",m_currency, "time",0.5f, 
		               "easetype",iTween.EaseType.linear, "onupdate","OnCurrencyUpdate"));
		iTween.ValueTo(gameObject, iTween.Hash("from",0, "to",m_glory, "time",0.5f, 
		               "easetype",iTween.EaseType.linear, "onupdate","OnGloryUpdate"));
		// The rank panel animation starts together with the count-ups, not after them.
		AniRankBar();
	}

	private void OnCurrencyUpdate(int v)
	{
		m_awardView1.Value = v;
	}

	private void OnGloryUpdate(int v)
	{
		m_awardView2.Value = v;
	}

	private void AniRankBar()
	{
		m_dialog2.SetActive(true);
		StartCoroutine(RoutineAniRankBar());
	}

	private IEnumerator RoutineAniRankBar()
	{
		iTween.ScaleTo(m_dialog2, iTween.Hash("islocal",true, 
			"scale",Vector3.one, "time",0.25f, "EaseType",iTween.EaseType.easeOutBounce));
		// The panel moves from its fitted start at (0, -200) to the fitted origin while it shrinks
		// from 4x to 1x.
		Vector3 dir = Camera2D.Instance.FitPosition(Vector3.zero);
		iTween.MoveTo(m_dialog2, iTween.Hash("islocal",true, 
			"position",dir, "time",0.25f, "EaseType",iTween.EaseType.easeOutBounce));
		
		// Sound and particles start 0.1 s in, before the 0.25 s tweens end.
		yield return new WaitForSeconds(0.1f);

		AudioController.Play("gaizhang");
		m_effect.Play();
	}

	/// <summary>
	/// Stops the first panel's tween, the particles and the delayed coroutine, then deactivates the
	/// object.
	/// </summary>
	protected override void OnHide()
	{
		iTween.Stop(m_dialog1);
		m_effect.Stop();
		StopAllCoroutines();
		base.gameObject.SetActive(false);
	}

	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
}
