/*
 * Draws the race top bar: two progress bars, a running time label and the player names. Progress
 * arrives through RacingUIController events and becomes a UV width as a fraction of RaceDistance.
 * The time label follows RacingObserver.RacingTime every frame until OnStopTime freezes it at the
 * final time, and OnReset lets it run again. The flag shows the replay or race image, chosen once
 * in Awake from isRaceBack.
 */
using UnityEngine;

public class RacingTopBarView : MonoBehaviour 
{
	[SerializeField] Sprite timeSprite;
	[SerializeField] Sprite timeSprite2;

	[SerializeField] NativeTextSprite timeLabel;

	[SerializeField] NativeTextSprite leftLabel;
	[SerializeField] NativeTextSprite rightLabel;

	[SerializeField] Sprite flagSprite;

	public TextureRegion flagRaceImage;

	public TextureRegion flagReplayImage;

	// Length each bar runs to; the bars are drawn against RacingController.RaceDistance.
	public float mineMeters;
	public float oppMeters;

	bool stopTime;
	
	void Awake()
	{
		RacingUIController.delegateOnMineRunMetersUpdate += UpdateMineRunMeters;
		RacingUIController.delegateOnOppRunMetersUpdate += UpdateOppRunMeters;
		RacingUIController.delegateOnStopTime += OnStopTime;
		RacingController.delegateOnReset += OnReset;
		
		if (RacingController.isRaceBack)
			flagSprite.SetImageRegion(flagReplayImage);
		else
			flagSprite.SetImageRegion(flagRaceImage);
	}
	
	void OnDestroy()
	{
		RacingUIController.delegateOnMineRunMetersUpdate -= UpdateMineRunMeters;
		RacingUIController.delegateOnOppRunMetersUpdate -= UpdateOppRunMeters;
		RacingUIController.delegateOnStopTime -= OnStopTime;
		RacingController.delegateOnReset -= OnReset;
	}
	
	void OnReset()
	{
		stopTime = false;
	}


	void OnStopTime(float time)
	{
		stopTime = true;
		// The final time is written here because Update stops refreshing the label once stopTime
		// is set.
		UpdateRunTime(time);
	}
	
	void UpdateMineRunMeters(float percentage)
	{
		// Only the texture's UV width is cut, so the bar shows that share of its image. For
		// example, 250 with a RaceDistance of 1000 gives a width of 0.25.
		timeSprite.meshWrapper.uv = new Rect(0, 0, percentage / RacingController.RaceDistance, 1);
	}
	
	void UpdateOppRunMeters(float percentage)
	{
		timeSprite2.meshWrapper.uv = new Rect(0, 0, percentage / RacingController.RaceDistance, 1);
	}

	void UpdateRunTime(float time)
	{
		// "f3" keeps three decimals, so 12.5 is shown as "12.500s".
		timeLabel.text = time.ToString("f3") + "s";
	}
	
	public void Reset()
	{
		UpdateMineRunMeters(0);
		UpdateOppRunMeters(0);
		UpdateRunTime(0f);
	}

	public string playerText
	{
		set
		{
			leftLabel.SetClipTextWithLimitWidth(value,150);
		}
	}

	public string opponentText
	{
		set
		{
			rightLabel.SetClipTextWithLimitWidth(value,150);
		}
	}

	void Update()
	{
		if (!stopTime)
		{
			UpdateRunTime(RacingObserver.RacingTime);
		}
	}
}
