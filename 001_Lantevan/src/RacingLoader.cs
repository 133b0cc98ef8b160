/*
 * Loads the player's car and, when RacingController.Profile2 is set, the opponent car, takes a
 * small render of each, and passes the result to delegateOnLoadFinished. LoadResources starts
 * RoutineLoadResources on MainThreadRunner. It waits on each per-car routine, which waits on
 * RoutineLoadCar and then RoutineLoadCarAssembly, so the cars are built one after another. Results
 * come back through callbacks and are stored on one shared Context. Shots go into Context.shots
 * under fixed keys that its two properties read back. Without a second profile, the observer
 * camera is bound to the player's car instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Class <c>RacingLoader</c> 
/// 主要负责资源加载工作
/// </summary>
public static class RacingLoader
{
	/// <summary>
	/// Built once per RoutineLoadResources run and passed to every step, so it ends up holding
	/// whatever cars and shots that run managed to produce.
	/// </summary>
	public class Context
	{
		internal Car myCar;
		internal Car oppCar;
		public readonly Dictionary<string, TextureRegion> shots = new Dictionary<string, TextureRegion>();
		
		/// <summary>
		/// TryGetValue leaves shot null when the key is missing, so this is null whenever the
		/// player car failed to load and no shot was added.
		/// </summary>
		public TextureRegion myCarShot
		{
			get
			{
				TextureRegion shot = null;
				shots.TryGetValue("myCarShot", out shot);
				return shot;
			}
		}
		
		public TextureRegion oppCarShot
		{
			get
			{
				TextureRegion shot = null;
				shots.TryGetValue("oppCarShot", out shot);
				return shot;
			}
		}
	}

	/// <summary>
	/// Handlers get the Context once both cars are handled, even if a car failed and its field is
	/// still null.
	/// </summary>
	public static event System.Action<Context> delegateOnLoadFinished;

	public static Coroutine LoadResources()
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadResources());
	}

	static IEnumerator RoutineLoadResources()
	{
		Context context = new Context();
		
		yield return MainThreadRunner.RunCoroutine(RoutineLoadMyCar(context,
		                                                            RacingController.Profile1,
		                                                            RacingController.Tools1));

		if (context.myCar != null)
		{
			// ShotCar moves the player car onto the "Water" layer and leaves it there, which
			// matters for the opponent shot below.
			RenderTexture rt = ShotCar(context.myCar);

			TextureRegion _trShot = ScriptableObject.CreateInstance<TextureRegion>();
			_trShot.Init(rt);
			context.shots.Add("myCarShot", _trShot);
		}

		if (RacingController.Profile2 != null)
		{
			yield return MainThreadRunner.RunCoroutine(RoutineLoadOppCar(
				context,
				RacingController.AIRacingSetting,
				RacingController.Profile2,
				RacingController.Tools2
				));

			if (context.oppCar != null)
			{
				if (context.myCar != null)
				{
					// The player car is still on the "Water" layer from its own shot, and ShotCar
					// renders that layer only, so it is hidden to keep it out of the opponent
					// picture.
					context.myCar.gameObject.SetActive(false);
				}
				
				RenderTexture rt = ShotCar(context.oppCar);
				TextureRegion trShot = ScriptableObject.CreateInstance<TextureRegion>();
				trShot.Init(rt);
				context.shots.Add("oppCarShot", trShot);
				
				
				if (context.myCar != null)
				{
					context.myCar.gameObject.SetActive(true);
				}
				
			}
		}
		else if (context.myCar != null)
		{
			// Set observer
			SingletonMonoBehaviour<ObserverCamera>.Instance.BindOpponent(context.myCar.transform);
		}

		delegateOnLoadFinished(context);

		yield return 0;
	}

	static IEnumerator RoutineLoadMyCar(Context context, CarProfile carProfile, ToolsInfo toolsInfo)
	{
		CarAssemblyControl carAssemblyCtrl = null;
		
		// Yielding the Coroutine waits for the whole load; the callback sets carAssemblyCtrl,
		// which stays null if preparation failed.
		yield return LoadCar(carProfile, toolsInfo, 
		                     (control) =>
		             {
			carAssemblyCtrl = control;
		});

		if (carAssemblyCtrl != null)
		{
			carAssemblyCtrl.LoadSounds();

			carAssemblyCtrl.EndForLoad();
			
			Car myCar = carAssemblyCtrl.GetComponent<Car>();
			myCar.RegisteAsMine();
			
			carAssemblyCtrl.gameObject.AddComponent<CarUIBinding>();
			// A kinematic Rigidbody is not moved by the physics engine, so the car only moves when
			// its own scripts set its transform.
			Rigidbody carRigidBody = carAssemblyCtrl.gameObject.AddComponent<Rigidbody>();
			carRigidBody.isKinematic = true;
			carAssemblyCtrl.gameObject.AddComponent<BoxCollider>();
			
			// With a replay the car plays back recorded data and records nothing; without one it
			// is live and records.
			if (RacingController.Replay1 != null)
			{
				
				myCar.carReplay = RacingController.Replay1;
				myCar.isReplay = true;
				myCar.isNeeedRecord = false;
			}
			else
			{
				myCar.carReplay = null;
				myCar.isReplay = false;
				myCar.isNeeedRecord = true;
			}

			context.myCar = myCar;
		}
	}
	
	static IEnumerator RoutineLoadOppCar(Context context, AISetting aiSetting, CarProfile carProfileOpp, ToolsInfo toolsInfoOpp)
	{
		CarAssemblyControl carAssemblyCtrlOpp = null;
		
		yield return LoadCar(carProfileOpp, toolsInfoOpp, 
		                     (control) =>
		             {
			carAssemblyCtrlOpp = control;
		});

		if (carAssemblyCtrlOpp != null)
		{
			Car oppCar = carAssemblyCtrlOpp.GetComponent<Car>();

			oppCar.RegisteAsOpp();
			
			
			// The opponent replays only when this is not an AI race and Replay2 exists; in an AI
			// race Replay2 is ignored and a CarCPU is added instead.
			if (RacingController.AIRacingSetting == null && RacingController.Replay2 != null)
			{
				oppCar.carReplay = RacingController.Replay2;
				oppCar.isReplay = true;
				oppCar.isNeeedRecord = false;
			}
			else
			{
				oppCar.carReplay = null;
				oppCar.isReplay = false;
				oppCar.isNeeedRecord = true;
				
				// only a race against the AI gets a car CPU
				if (RacingController.AIRacingSetting != null)
				{
					oppCar.gameObject.AddComponent<CarCPU>();
				}
			}

			// The value reaches RacingTopBarView.UpdateOppRunMeters, which divides it by
			// RaceDistance, so despite its name it is used as a distance.
			oppCar.delegatePositionUpdated += (percentage) =>
			{
				RacingUIController.UpdateOppRunMeters(percentage);
			};

			context.oppCar = oppCar;
		}
	}
	static Coroutine LoadCar(CarProfile carProfile, ToolsInfo toolsInfo, System.Action<CarAssemblyControl> callback)
	{
		return MainThreadRunner.RunCoroutine(RoutineLoadCar(carProfile, toolsInfo, callback));
	}
	
	static IEnumerator RoutineLoadCar(CarProfile carProfile, ToolsInfo toolsInfo, System.Action<CarAssemblyControl> callback)
	{
		// The prefab is picked by carProfile.car_battle_data.modelName.
		CarAssemblyControl carAssemblyControl = PrefabLoader.LoadCarAssemblyCtrl(carProfile.car_battle_data.modelName);


		// The completion callback is empty; success is read from IsPrepared once the wait ends.
		yield return carAssemblyControl.PrepareForLoad(carProfile, () =>
		                                               {
		});

		if (carAssemblyControl.IsPrepared)
		{
			yield return MainThreadRunner.RunCoroutine(RoutineLoadCarAssembly(carProfile, toolsInfo, carAssemblyControl,
			                                                                  () =>
			                                                                  {
				// The caller's callback runs only after the assembly routine has finished, so it
				// always receives a car with its Car script initialised.
				callback(carAssemblyControl);
			}));
		}
		else
		{
			// A null argument is how failure reaches RoutineLoadMyCar and RoutineLoadOppCar, which
			// then leave their Context field unset.
			callback(null);
		}
	}

	static IEnumerator RoutineLoadCarAssembly(CarProfile carProfile,
	                                          ToolsInfo toolsInfo,
	                                          CarAssemblyControl carAssemblyCtrl,
	                                          System.Action callback)
	{
		int piLevelB = carProfile.GetLevel(CarAssembly.Body);
		int piLevelT = carProfile.GetLevel(CarAssembly.Tires);
		int piLevelE = carProfile.GetLevel(CarAssembly.Intake);

		// Materials depend on the scene: track materials on a RaceTrack scene, night-scene
		// materials on every other scene type.
		if (SceneController.currentType == SceneController.Type.RaceTrack)
		{
			carAssemblyCtrl.LoadMaterialsInTrack();
		}
		else
		{
			carAssemblyCtrl.LoadMaterialsInNightScene();
		}

		yield return carAssemblyCtrl.LoadCommonAssemblyByProfile(carProfile);

		carAssemblyCtrl.LoadCarLight();
		
		carAssemblyCtrl.LoadNitro();
		
		//尾焰偏移
		carAssemblyCtrl.TakeOffset();

		Car mCar = carAssemblyCtrl.AddCarScript();
		
		mCar.Init(carProfile, carAssemblyCtrl, toolsInfo);

		//set layer
		carAssemblyCtrl.transform.SetLayer(4);

		callback();
	}

    static RenderTexture ShotCar(Car car)
    {
        // The mask 1 << layer makes only objects on the "Water" layer render, so the car is
        // captured alone into a 160x128 ARGB32 texture with a 32-bit depth buffer.
        int layer = LayerMask.NameToLayer("Water");
        car.transform.SetLayer(layer);
		RenderTexture rt = new RenderTexture(160, 128, 32, RenderTextureFormat.ARGB32);
        RenderUtil.ShotCarInRacing(rt, 1 << layer, car.transform);
        return rt;
    }
}
