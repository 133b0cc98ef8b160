/*
 * Runs the booth's 3D display. It loads a car model onto a rotating board and animates it down and
 * up between gates whenever the booth controller reports a new car. A status field moves from
 * OnDisplay to OnMoveDown, then OnLoading, then OnMoveUp and back to OnDisplay. iTween callbacks
 * and a GameTimer delay drive those changes, and the change coroutine polls them.
 * BoothController.changingCar is false while a change is in progress and true once the new car
 * starts rising.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoothScene : SingletonMonoBehaviour<BoothScene>
{
	public enum Status
	{
		OnDisplay,
		OnMoveDown,
		OnLoading,
		OnMoveUp,
	}
	
	private Status status;
	
	

	
	[System.NonSerialized]
	public CarAssemblyControl displayCar;
	
	public Vector3 displayCarPosition = Vector3.zero;
	
	
	public GameObject displayBoard;
	
	public GameObject leftGate;
	public GameObject rightGate;
	
	
	public AudioClip rotateUp;
	public AudioClip rotateDown;
	

	// Use this for initialization
	void Awake()
	{
		RenderSettings.ambientLight = new Color(0.3529412f, 0.3529412f, 0.3529412f, 1);
		
		Camera.main.rect = new Rect(0,0,1,1);
		Camera.main.fieldOfView = 58;
		// This subscription is removed in OnDestroy.
		BoothController.delegateOnCarChanged += OnDisplayCarChanged;
		 
		displayBoard.transform.localPosition = new Vector3(0,0,0);
		RenderUtil.CreateDefaultShootCamera();
		 
	}
	
	/// <summary>
	/// When a car is already selected, it is loaded and raised with a 300-degree spin before the
	/// load is reported done and the loading dialogs close.
	/// </summary>
	IEnumerator Start()
	{
		if (BoothController.displayCar >= 0)
		{
			yield return StartCoroutine(RoutineLoadCar(new CarProfile(BoothController.displayCar, true)));
			
			MoveCarUp(300);
			
		}
		
		
		
		
		BoothController.LoadDone();
		DialogManager.UnloadDialog<SceneLoadingDialog>();
		
		DialogManager.UnloadDialog<BootstrapLoading>();
		
		 
	}
	
	void OnDestroy()
	{
		BoothController.delegateOnCarChanged -= OnDisplayCarChanged;	
	}

	/// <summary>
	/// Stops any earlier change routine, and the pending status reset, before starting a new
	/// change. Tweens already running keep going, so OnMoveDownDone can still fire.
	/// </summary>
	void OnDisplayCarChanged(int carId)
	{
		StopAllCoroutines();
		GameTimer.instance.Stop(this);
		
		ChangeDisplayCarTo(GameConfig.Instance.carOption.FindByID(carId));
	}
	
	
	
	IEnumerator RoutineLoadCar(CarProfile carProfile)
	{
		displayCar = PrefabLoader.LoadCarAssemblyCtrl(carProfile.car_battle_data.modelName);
		displayCar.PrepareForLoad(carProfile, null);
		while (!displayCar.IsPrepared)
		{
			yield return 0;
		}
		if (!displayCar.IsPrepared)
		{
			yield break;
		}

		// Every load step runs inside try. A throw is logged, EndForLoad still runs in finally,
		// and the routine then ends normally.
		try
		{
			displayCar.LoadMaterialsInBooth();

			displayCar.LoadBody();
			displayCar.LoadPipe(0);
			displayCar.LoadBumper(0);
			displayCar.LoadHood(0);
			displayCar.LoadWheel(0);
			displayCar.LoadDecal(carProfile.decal_id);

			displayCar.SetBodyColor(carProfile.skin_color);
			
			OperatorUtil.SetLayer(displayCar.transform, LayerMask.NameToLayer("AcceptLight") );
			
			
			displayCar.transform.parent = displayBoard.transform;
			displayCar.transform.localPosition = displayCarPosition;
			displayCar.transform.localRotation = Quaternion.Euler(0,18f,0);
			
			
			

		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
		finally
		{
			displayCar.EndForLoad();
		}

		yield break;
	}
	


	IEnumerator _ChangeDisPlayCarTo(CarProfile displayCarInfo, System.Action callbackOnMoveUpDone)
	{
		BoothController.changingCar = false;
		
		// The car only goes down from OnDisplay or OnMoveUp. If a change cuts in during MoveCarUp,
		// the timer that would set OnDisplay has been stopped, so the status stays OnMoveUp and
		// this branch still runs.
		if (status == Status.OnDisplay || status == Status.OnMoveUp)
		{
			MoveCarDown();
			
			yield return new WaitForSeconds(3f);
		}
		
		// Polls once a second until OnMoveDownDone has moved the status out of OnMoveDown.
		do
		{
			yield return new WaitForSeconds(1f);
		}
		while (status == Status.OnMoveDown);
		
		if (displayCar != null)
		{
			Destroy(displayCar.gameObject);
		}
			
			
		yield return StartCoroutine(RoutineLoadCar(displayCarInfo));
		
		
		MoveCarUp();
		BoothController.changingCar = true;
		
		if (callbackOnMoveUpDone != null) callbackOnMoveUpDone();
	}
	
	public void ChangeDisplayCarTo(CarDataObject carData, System.Action callbackOnMoveUpDone = null)
	{
		StartCoroutine(_ChangeDisPlayCarTo(new CarProfile(carData, null, true), callbackOnMoveUpDone));
	}
	
	bool MoveCarDown()
	{
		// Returns false without restarting the tweens when a descent is already running.
		if (status == Status.OnMoveDown) return false;
		
		this.audio.PlayOneShot(rotateDown);
		
		
		status = Status.OnMoveDown;
		
		//// gate
		
		leftGate.SetActive(true);
		rightGate.SetActive(true);
		leftGate.transform.localPosition = new Vector3(3, 0, 0);
		rightGate.transform.localPosition = new Vector3(-3, 0, 0);
		
		// The gates close over 2 seconds after a 1-second delay. The left gate's completion calls
		// OnMoveDownDone about 3 seconds in, which matches the 3-second wait in the change
		// routine.
		iTween.MoveTo(leftGate, iTween.Hash("position", new Vector3(0,0,0), "time", 2, "delay", 1, "oncompletetarget", base.gameObject, "oncomplete", "OnMoveDownDone"));
		iTween.MoveTo(rightGate, iTween.Hash("position", new Vector3(0,0,0), "time", 2, "delay", 1));
		
		//// car
		iTween.RotateAdd(displayBoard, iTween.Hash("amount", new Vector3(0, 360, 0), "easeType", iTween.EaseType.easeInOutCirc, "time", 2));
		iTween.MoveTo(displayBoard, iTween.Hash("position", new Vector3(0, -5, 0), "easeType", iTween.EaseType.easeInOutCirc, "time", 2));
		
		iTween.MoveTo(Camera.main.gameObject, new Vector3(-0.06f, 1.96f, 7.5f), 2);
		iTween.RotateTo(Camera.main.gameObject, new Vector3(12, 181f, -0.16f), 2);
		
		return true;
	}
	void OnMoveDownDone()
	{
		status = Status.OnLoading;
	}
	/// <summary>
	/// The angle is the total spin added over 4 seconds. The default is two full turns, and Start
	/// passes 300.
	/// </summary>
	void MoveCarUp(float angle = 720)
	{
		this.audio.PlayOneShot(rotateUp);
		
		//  up up up
		status = Status.OnMoveUp;
		
		iTween.RotateAdd(displayBoard, new Vector3(0, angle, 0), 4);
		iTween.MoveTo(displayBoard, new Vector3(0, 0, 0), 2);
		
		iTween.MoveTo(leftGate, new Vector3(3,0,0), 2);
		iTween.MoveTo(rightGate, new Vector3(-3,0,0), 2);
		
		iTween.MoveTo(Camera.main.gameObject, new Vector3(-0.12f, 1.44f, 4.88f), 2);
		iTween.RotateTo(Camera.main.gameObject, new Vector3(13, 181, -0.16f), 2);
		
		// Status returns to OnDisplay once the 4-second spin ends. GameTimer.Stop(this) in
		// OnDisplayCarChanged cancels this delay.
		GameTimer.instance.ExecuteDelay(delegate(){
			status = Status.OnDisplay;
		}, 4f, this);
	}
	
	
	
}
