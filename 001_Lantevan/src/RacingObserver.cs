/*
 * Tracks the race state and clock for the race scene and ends the race once the player's car has
 * finished. Load finished sets NotReady, and Ready starts a 3-second countdown in Update that
 * calls Go. Go switches to Racing, where LateUpdate adds frame time and checks arrival. EndRacing
 * leads to OnProcessResult, which sets End, so the arrival check and EndRacing run only once. The
 * race time is a static shared through RacingTime.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;

[RequireComponent(typeof(ObserverCamera))]
/// <summary>
/// Racing observer.
/// </summary>
public class RacingObserver : MonoBehaviour 
{
	public event System.Action delegateForDestroy;
	
	static RacingObserver instance;
	
	public RacingStatus status;
	static float time;

	Car myCar;
	Car oppCar;
	
	ObserverCamera cameraObserver;
	
	bool isPauseForDebug = false;
	
	float startCountDown;
	
	public static RacingObserver Instance
	{
		get 
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(RacingObserver)) as RacingObserver;
			}
			return instance;
		}
	}
	
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		} 
		else if (instance != this)
		{
			Destroy(this.gameObject);
		}
		
		cameraObserver = this.GetComponent<ObserverCamera>();
		
		RacingLoader.delegateOnLoadFinished += OnLoadFinished;
		
		RacingController.delegateOnReady += OnReady;
		RacingController.delegateOnGo += OnGo;
		RacingController.delegateOnProcessResult += OnProcessResult;
		
		time = 0;
	}
	
	void OnDestroy()
	{
		if (delegateForDestroy != null) 
		{
			delegateForDestroy();
		}
		RacingLoader.delegateOnLoadFinished -= OnLoadFinished;
		
		RacingController.delegateOnReady -= OnReady;
		RacingController.delegateOnGo -= OnGo;
		RacingController.delegateOnProcessResult -= OnProcessResult;
	}
	
	void OnProcessResult(RacingResult result, RacingResultDelegate resultDelegate)
	{
		// Resets any slowed or paused time scale before results are filled.
		Time.timeScale = 1;
		status = RacingStatus.End;
		// Each side takes replay data when a replay exists, and otherwise the live car's
		// performance.
		if (RacingController.Replay1 != null)
		{
			result.SelfPerformance = RacingPerformanceData.FromReplayData(RacingController.Replay1.finalData);
		}	
		else if (myCar != null)
		{
			result.SelfPerformance = myCar.performanceData;
		}
		
		if (RacingController.Replay2 != null)
		{
			result.PlayerPerformance = RacingPerformanceData.FromReplayData(RacingController.Replay2.finalData);
		}	
		else if (oppCar != null)
		{
			result.PlayerPerformance = oppCar.performanceData;
		}
		
		result.ISRacingEnd = myCar.isCarArrived;
		result.Replay = myCar.carReplay;
		
		result.SelfCar = RacingController.Profile1;
		result.OppCar = RacingController.Profile2;
	}

	
	void OnLoadFinished(RacingLoader.Context context)
	{		
		NotReady();		
	}
	
	void Start()
	{
		RacingTime = 0;
	}
	
	/// <summary>
	/// Pause this instance for debug.
	/// </summary>
	public void Pause()
	{
		isPauseForDebug = true;
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Resume this instance.
	/// </summary>
	public void Resume()
	{
		isPauseForDebug = false;
		Time.timeScale = 1.0f;
	}
	
	public void NotReady()
	{
		status = RacingStatus.NotReady;
		RacingTime = 0;
	}
	
	void OnReady()
	{
		status = RacingStatus.Ready;		
		startCountDown = 3f;
	}
	
	void OnGo()
	{
		status = RacingStatus.Racing;
		RacingTime = 0;
	}
	
	public static float RacingTime
	{
		get {
			return time;
		}	
		set {
			time = value;
		}
	}
	
	public void ObserveMyCar(Car car)
	{
		myCar = car;
	}
	
	public void ObserveOppCar(Car car)
	{
		oppCar = car;
	}
		
	void CheckIsAllArrived()
	{
		if (myCar!= null && myCar.isCarArrived)
		{
			// The race ends only after the car passes 10 beyond the race distance, e.g. 412.25 for
			// a quarter mile.
			if(myCar.transform.position.z > RacingController.RaceDistance+10) 
			{
				RacingController.EndRacing();	
			}
		}
	}
	
	void Update()
	{
		if(status == RacingStatus.Ready)
		{
			startCountDown -= Time.deltaTime;
			// Go switches status to Racing, so it is called once per countdown.
			if (startCountDown < 0) RacingController.Go();
		}
	}
	
	void LateUpdate()
	{
		if (status == RacingStatus.Racing)
		{
			RacingTime += Time.deltaTime;
			CheckIsAllArrived();
		}
	}
}
