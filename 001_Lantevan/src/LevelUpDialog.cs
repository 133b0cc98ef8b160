/*
 * Animates an experience bar for a level-up. The bar starts at the lower threshold of the given
 * level and climbs to a target amount, crossing level boundaries along the way. It also shows gold
 * and diamond rewards and has an OK button. Setup sets the level, starts m_exp at
 * GetUpgradeExp(level - 1), stores the target in m_maxExp and draws the bar at once. Showing fades
 * the mask in, drops the dialog with a sound, then calls ApplyWithAnimation. That starts the fill
 * coroutine, the spinning bar and the bar sound. The coroutine, ApplyPercentNow and
 * CalculatePercent all share level, m_exp and m_maxExp.
 */
using UnityEngine;
using System.Collections;

public class LevelUpDialog : IDialog
{
	[SerializeField]
	private RGBARectangle					m_mask;

	[SerializeField]
	private Sprite							m_dialog;
	[SerializeField]
	private NativeTextSprite				m_currentLevelText;
	
	[SerializeField]
	private Sprite							m_barFace;
	[SerializeField]
	private Sprite							m_barHead;
	
	[SerializeField]
	private Sprite							m_currencyItem;
	[SerializeField]
	private NativeTextSprite				m_currencyText;
	[SerializeField]
	private Sprite							m_rpItem;
	[SerializeField]
	private NativeTextSprite				m_rpText;
	
	[SerializeField]
	private CommonButton					m_okButton;

	[SerializeField]
	private NativeTextSprite						m_levelUp;

	[SerializeField]
	private GameObject						m_score;
	[SerializeField]
	private GameObject						m_scoreBar;
	[SerializeField]
	private GameObject						m_scorePanel;

	[SerializeField]
	private ParticleSystem					m_scoreFlame;
	[SerializeField]
	private ParticleSystem					m_scoreEffect;
	[SerializeField]
	private ParticleSystem					m_scoreStop;

	private Camera2D						m_camera;

	private int								m_level;
	private float							m_exp;
	private float							m_maxExp;

	#region Unity lifecycle
	private void Awake()
	{
		m_mask.touchableObject.SetDownEvent(()=>{return true;});

		m_levelUp.text = StringConfig.GetString("textLevelUp");

		m_camera = Camera2D.Instance;

		m_scoreFlame.Stop();
		m_scoreEffect.Stop();
		m_scoreStop.Stop();
	}
	#endregion

	public void Setup(LevelUpDialogSetting e)
	{
		level = e.currentLevel;
		
		// Because m_exp equals the current level's lower threshold, the first draw shows an empty
		// bar, unless the upper threshold is negative, which shows a full bar.
		m_exp = LevelAndGloryData.GetUpgradeExp(level - 1);
		
		m_maxExp = e.exp;
		
		SetReward(e.rewardGold, e.rewardDiamond);
		
		SetOKEvent(e.callback);
		
		ApplyPercentNow();
	}

	private int level
	{
		get
		{
			return m_level;
		}
		set
		{
			m_level = value;
			m_currentLevelText.text = value.ToString();
		}
	}

	//立刻更新血条百分比
	private void ApplyPercentNow()
	{
		float percent = CalculatePercent();
		
		// The UV width equal to percent crops the bar texture horizontally to the filled part.
		m_barFace.meshWrapper.uv = new Rect(0f, 0f, percent, 1f);
		
		// Below 0.9 the head's x is -148 + 240p, so p=0.5 gives -28 and p=0.9 gives 68. From 0.9
		// the slope halves to 120, which puts p=1 at 80 and keeps the line continuous at 0.9. The
		// flame sits 55 units right of the head.
		if(percent >= 0.9f)
		{
			m_barHead.transform.localPosition = new Vector3(68f + (120f * (percent - 0.9f)), 0.5f, -2f);
			m_scoreFlame.transform.localPosition = new Vector3(123f + (120f * (percent - 0.9f)), 0f, 0f);
		}
		else
		{
			m_barHead.transform.localPosition = new Vector3(-148f + (240f * percent), 0.5f, -2f);
			m_scoreFlame.transform.localPosition = new Vector3(-93f + (240f * percent), 0f, 0f);
		}
	}

	//计算百分比
	private float CalculatePercent()
	{
		// A negative upper threshold means there is no next level, so the bar shows as full.
		if(LevelAndGloryData.GetUpgradeExp(level) < 0)
			return 1f;
		return (m_exp - LevelAndGloryData.GetUpgradeExp(level - 1)) / 
			(LevelAndGloryData.GetUpgradeExp(level) - LevelAndGloryData.GetUpgradeExp(level - 1));
	}

	//播放满级动画和音乐
	private void ApplyWithAnimation()
	{
		// Stops any earlier fill before starting a new one, so two coroutines never advance m_exp
		// at once.
		StopAllCoroutines();
		StartCoroutine(RoutineApplyWithAnimation());
		
		AniLevelBar();
		AudioController.Play("levelupBar");
	}

	private IEnumerator RoutineApplyWithAnimation()
	{
		float max = LevelAndGloryData.GetUpgradeExp(level);
		// The speed is one level's span per second, so each level takes about one second to fill.
		// With a span of 200 at 60 fps, for example, m_exp rises by about 3.3 each frame.
		float perSecond = max - LevelAndGloryData.GetUpgradeExp(level - 1);
		m_scoreFlame.Play();
		
		while(m_exp < m_maxExp)
		{
			m_exp += Time.deltaTime * perSecond;
			
			// Clamps to the target so the last frame does not overshoot m_maxExp.
			if(m_exp > m_maxExp)
				m_exp = m_maxExp;
			
			if(m_exp >= max)
			{
				// At the maximum level the loop exits without raising the level, and the flame is
				// stopped after the loop.
				if(LevelAndGloryData.isLevelMax(level, (int)m_exp))
					break;
				
				level++;
				
				//满级动画
				StopLevelBar();
				ShakeCamera();
				
				// m_exp is not reset after a level-up. The new level's thresholds are looked up,
				// so the percent is measured from the new lower bound.
				max = LevelAndGloryData.GetUpgradeExp(level);
				perSecond = max - LevelAndGloryData.GetUpgradeExp(level - 1);
			}
			
			ApplyPercentNow();
			// Waits one frame and then continues the fill.
			yield return 0;
		}
		
		m_scoreFlame.Stop();
	}

	#region Currency And RP
	private void SetReward(int currency, int rp)
	{
		m_currencyItem.gameObject.SetActive(currency > 0);
		m_currencyText.text = currency.ToString();
		
		m_rpItem.gameObject.SetActive(rp > 0);
		m_rpText.text = rp.ToString();
		
		// Whichever reward is present takes the left slot at x=-45; when there is no currency, the
		// diamond item moves there instead. Both texts are set even when their item is hidden.
		if(currency > 0)
		{
			m_currencyItem.transform.localPosition = new Vector3(-45f, -12f, -1f);
			m_rpItem.transform.localPosition = new Vector3(60f, -12f, -1f);
		}
		else
		{
			m_rpItem.transform.localPosition = new Vector3(-45f, -12f, -1f);
			m_currencyItem.transform.localPosition = new Vector3(60f, -12f, -1f);
		}
	}
	#endregion

	#region OK
	private void SetOKEvent(System.Action callback)
	{
		System.Action cb = callback;
		m_okButton.touchableObject.SetClickEvent(()=>{
			if(cb != null)
				cb();
			Hide();
		});
	}
	#endregion

	#region Show, Hide
	protected override void OnShow()
	{
		#region 弹出对话框
		base.gameObject.SetActive(true);
		iTween.Stop(m_dialog.gameObject);
		Vector3 position = Camera2D.Instance.FitPosition(new Vector3(0f, 500f, -1f));
		m_dialog.transform.localPosition = position;
		
		m_mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		iTween.ValueTo(gameObject, iTween.Hash ("from", 0f, "to",0.902f, "time",0.5f, 
		                                        "onupdate","OnMaskUpdate", "oncomplete","AniDialog"));
		#endregion
	}

	private void OnMaskUpdate(float v)
	{
		m_mask.meshWrapper.Color = new Color(0f, 0f, 0f, v);
	}

	private void AniDialog()
	{
		AudioController.Play("appearDown");
		
		Vector3 position = Camera2D.Instance.FitPosition(new Vector3(0f, 0, -1f));
		// When the drop finishes, iTween calls ApplyWithAnimation by name on this object.
		iTween.MoveTo(m_dialog.gameObject, iTween.Hash("position",position, "islocal",true, "time",0.5f, 
			"easetype",iTween.EaseType.easeOutElastic, 
			"oncompletetarget",gameObject, "oncomplete","ApplyWithAnimation"));
	}

	private void AniLevelBar()
	{
		iTween.Stop(m_scoreBar);
		iTween.Stop(m_score);
		m_scoreEffect.Play();
		
		// A target of -36000 degrees is 100 full turns, so the bar keeps spinning until
		// StopLevelBar or OnHide stops it.
		iTween.RotateTo(m_scoreBar, iTween.Hash("islocal",true, "z",-36000, 
		                                        "speed",10000, "EaseType",iTween.EaseType.easeInCirc));
	}

	private void StopLevelBar()
	{
		iTween.Stop(m_scoreBar);
		iTween.Stop(m_score);
		m_scoreEffect.Stop();
		m_scoreStop.Play();
		AudioController.Play("explosion");
	}

	private void ShakeCamera()
	{
		// MoveFrom starts the camera 35 units up on y and eases it back to its current position,
		// which gives the shake.
		iTween.MoveFrom(m_camera.gameObject, iTween.Hash("y",35, "time",0.35f, 
		                                                 "easetype",iTween.EaseType.easeOutElastic));
	}

	/// <summary>
	/// Stops every tween this dialog starts, including the mask fade on its own object, and all
	/// three particle systems. Deactivating the object then also halts the fill coroutine, because
	/// Unity stops coroutines on inactive objects.
	/// </summary>
	protected override void OnHide()
	{
		iTween.Stop(m_dialog.gameObject);
		iTween.Stop(m_scoreBar);
		iTween.Stop(m_score);
		iTween.Stop(gameObject);
		
		m_scoreFlame.Stop();
		m_scoreEffect.Stop();
		m_scoreStop.Stop();
		
		base.gameObject.SetActive(false);
	}

	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
	#endregion
}
