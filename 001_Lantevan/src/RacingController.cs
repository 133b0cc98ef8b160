using UnityEngine;
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.Race;

/// <summary>
/// Static hub that holds the current race's RacingLoadSetting and relays race phases to subscribers
/// through static events.
/// </summary>
public class RacingController
{
	public static event System.Action delegateOnReset;
	public static event System.Action delegateOnStartActionDone;
	public static event System.Action delegateOnReady;
	public static event System.Action delegateOnGo;
	public static event System.Action delegateOnReplay;
	public static event System.Action<RacingResult, RacingResultDelegate> delegateOnProcessResult;
	public static event System.Action<RacingResult, RacingResultDelegate> delegateOnSubmitResult;
	public static event System.Action<RacingResult> delegateOnEnd;
	
	public static event System.Action<float> delegateOnNitroStart;
	public static event System.Action<int> delegateOnNitroEnd; // int for look up next nitro, 0 no next.
	public static event System.Action delegateOnCameraEndBegin;
	public static event System.Action delegateOnLoadDone;
	
	private static RacingLoadSetting setting;
	
	public static void RegisterSceneDelegate()
	{
		SceneController.delegatePreSceneChange += PreSceneChange;
	}
	
	public static void BackToScene()
	{
		SceneController.Back();
	}
	
	public static void StartCameraEndTravel()
	{
		if (delegateOnCameraEndBegin != null) 
		{
			delegateOnCameraEndBegin();
		}
	}
	
	/// <summary>
	/// The setting is taken when entering RaceNight or RaceTrack and kept while the race scene is
	/// left, as its objects update until the next scene replaces them. A param that is not a
	/// RacingLoadSetting leaves it null.
	/// </summary>
	static void PreSceneChange(SceneController.Type form, SceneController.Type to,  object param)
	{		
		if (to == SceneController.Type.RaceNight || to == SceneController.Type.RaceTrack)
		{
			setting = param as RacingLoadSetting;
		}
	}
	
	/// <summary>
	/// These getters read setting directly, so they are only valid after a race scene was entered
	/// with a RacingLoadSetting.
	/// </summary>
	public static bool IsShowTipLight
	{
		get {
			return setting.IsShowTipLight;
		}
	}
	
	public static RacingType RaceType
	{
		get
		{
			return setting.RaceType;
		}
	}
	
	public static float RaceDistance 
	{
		get
		{
			return setting.RaceDistance;
		}
	}
	
	public static RacingLen RaceLen
	{
		get
		{
			return setting.RaceLen;
		}
	}
	
	public static bool IsAIRacing
	{
		get
		{
			return setting.IsAIRacing;
		}
	}
	
	public static bool IsAddNetAction
	{
		get
		{
			return setting.IsAddNetAction;
		}
	}
	
	public static bool IsTutorialRacing
	{
		get
		{
			return setting.IsTutorialRacing;
		}
	}
	
	public static ToolsInfo Tools1
	{
		get
		{
			return setting.Tools1;
		}
	}
	
	public static ToolsInfo Tools2
	{
		get
		{
			return setting.Tools2;
		}
	}
	
	public static CarProfile Profile1
	{
		get
		{
			return setting.Profile1;
		}
	}
	
	public static CarProfile Profile2
	{
		get
		{
			return setting.Profile2;
		}
	}
	
	public static PlayerInfo Player1
	{
		get
		{
			return setting.Player1;
		}
	}
	
	public static PlayerInfo Player2
	{
		get
		{
			return setting.Player2;
		}
	}
	
	public static AISetting AIRacingSetting
	{
		get
		{
			return setting.AIRacingSetting;
		}
	}
	
	public static CarReplay Replay1
	{
		get
		{
			return setting.Replay1;
		}
	}
	
	public static CarReplay Replay2
	{
		get
		{
			return setting.Replay2;
		}
	}
	
	/// <summary>
	/// True when the race plays back a recorded run of the player's car.
	/// </summary>
	public static bool isRaceBack
	{
		get
		{
			return setting.Replay1 != null;
		}
	}
	
	/// <summary>
	/// Nitro stays off in the tutorial race.
	/// </summary>
	public static bool mEnableNitro
	{
		get
		{
			return !setting.IsTutorialRacing;
		}
	}
	
	// Elimination race: quit when it is no race of the player's (a watched replay), IsFinalOn when
	// the final is already decided; either way the result is not submitted.
	public static bool quit;
	public static bool IsFinalOn;
	
	/// <summary>
	/// The start event fires at once, and the end event fires after time under the "usingNitro"
	/// key. angle is decremented before it is passed on, so the default 1 sends 0, meaning no next
	/// nitro.
	/// </summary>
	public static void UseNitro(float time, int angle = 1)
	{
		GameTimer.instance.ExecuteDelay(()=>{
			if (RacingController.delegateOnNitroEnd != null) RacingController.delegateOnNitroEnd(--angle);
		}, time, "usingNitro");
		
		if (delegateOnNitroStart != null) delegateOnNitroStart(time);
	}
	
	/// <summary>
	/// Process handlers run before submit handlers on the same objects, so submit handlers see the
	/// result already filled in, e.g. performance data from RacingObserver.
	/// </summary>
	public static void EndRacing()
	{
		RacingResult result = new RacingResult();
		RacingResultDelegate resultDelegate = new RacingResultDelegate();
		if (delegateOnProcessResult != null) delegateOnProcessResult(result, resultDelegate);
		if (delegateOnSubmitResult != null) delegateOnSubmitResult(result, resultDelegate);
	}
	
	public static void NotifyFinalEnd(RacingResult result)
	{
		Debug.LogError("NotifiyFinalEnd");	
		if (delegateOnEnd != null) delegateOnEnd(result);
	}
	
	public static void Reset()
	{
		if (delegateOnReset != null) delegateOnReset();
	}
	
	/// <summary>
	/// Order matters here: reset state, announce the replay, then Ready restarts the countdown.
	/// </summary>
	public static void Replay()
	{
		Reset();
		if (delegateOnReplay != null) delegateOnReplay();
		Ready();
	}

	public static void DoneStartAction()
	{
		if (delegateOnStartActionDone != null) delegateOnStartActionDone();
	}
	
	public static void Ready()
	{
		if (delegateOnReady != null) delegateOnReady();
	}
	
	public static void Go()
	{
		if (delegateOnGo != null) delegateOnGo();
	}
	
	public static void LoadDone()
	{
		if (delegateOnLoadDone != null) delegateOnLoadDone();
	}
}
