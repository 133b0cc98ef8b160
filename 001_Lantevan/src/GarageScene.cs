/*
 * Builds the car model shown in the garage and friend-home scenes and finishes scene loading. When
 * the scene change completes, RoutineLoad builds the display car for GarageController.MyCarProfile
 * and waits for the bootstrap dialog to stop tracking. It then calls
 * GaragePageController.DoneLoading to open the first page. Car-changed events rebuild the display
 * car through the same coroutine. PlayUpgradeEffectAndShake plays a one-second effect and bounce
 * on the car, and can block touches until its callback runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GarageScene : MonoBehaviour
{
    public Vector3 displayCarPosition = new Vector3(0, 0, 0);
    [NonSerialized]
    public CarAssemblyControl displayCar;
    
    /// <summary>
    /// Awake adds the friend-car handler only in FriendHome, so this flag lets OnDestroy remove
    /// exactly what was added.
    /// </summary>
    bool _registedFriendCarChanged = false;
    TouchableObject _mask;
    bool _isPlayUpgrade = false;

    void Awake()
    {
        RenderSettings.ambientLight = new Color(0.3372549f, 0.3372549f, 0.3372549f, 1f);
        
        GarageController.delegateOnMyCarChanged += OnDisplayCarChange;
        if (SceneController.currentType == SceneController.Type.FriendHome)
        {
            GarageController.delegateOnFriendCarChanged += OnDisplayCarChange;
            _registedFriendCarChanged = true;
        }
        UpgradeController.delegateOnUpgradeDone += OnUpgradeDone;
        RenderUtil.CreateDefaultShootCamera();
        SceneController.delegateOnCompleteSceneChange += OnCompleteSceneChanged;
    }

    void OnDestroy()
    {
        GarageController.delegateOnMyCarChanged -= OnDisplayCarChange;
        if (_registedFriendCarChanged)
        {
            GarageController.delegateOnFriendCarChanged -= OnDisplayCarChange;
        }
        UpgradeController.delegateOnUpgradeDone -= OnUpgradeDone;
        CarShotManager.ReleaseGarageShots();
        SceneController.delegateOnCompleteSceneChange -= OnCompleteSceneChanged;
    }

    private void OnCompleteSceneChanged(SceneController.Type oldScene, SceneController.Type newScene, object transferData)
    {
        if (newScene == SceneController.Type.Garage || newScene == SceneController.Type.FriendHome)
        {
            StartCoroutine(RoutineLoad());
        }
    }

    IEnumerator RoutineLoad()
    {
        yield return new WaitForSeconds(0.1f);
        // Yields on the returned Coroutine, so the steps below wait until the car is fully built.
        yield return ChangeDisplayCarTo(GarageController.MyCarProfile, () =>
        {
        });
        DialogManager.UnloadDialog<SceneLoadingDialog>();
        BootstrapLoading loading = DialogManager.GetDialog<BootstrapLoading>();
        if (loading != null)
        {
            // Polled once per frame; DoneLoading runs only after tracking stops, and before the
            // dialog is unloaded.
            while (loading.Tracked)
            {
                yield return 0;
            }
            GaragePageController.DoneLoading(); 
            DialogManager.UnloadDialog<BootstrapLoading>();
        }
        else
        {
            GaragePageController.DoneLoading();
        }
        Resources.UnloadUnusedAssets();
    }

    void OnUpgradeDone(UpgradeController.Deliver deliver)
    {
        CarProfile profile = GarageProfile.FindCarByUUID(deliver.carUUID);
        if (profile != GarageController.MyCarProfile) // recevied upgrade end deliver but not current shownCar.
        {
            return;
        }
    }

    void Shake(GameObject go)
    {
        // A random sign gives a tilt of +2.5 or -2.5 degrees on z. RotateFrom and MoveFrom start
        // from that tilt and a 0.025 lift, then bounce back to the current pose over 0.5 s.
        System.Random ran = new System.Random();
        float f = 2.5f;
        if (ran.NextDouble() < 0.5)
        {
            f = -f;
        }
        iTween.RotateFrom(go, iTween.Hash("z", f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveFrom(go, iTween.Hash("y", 0.025f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
    }

    public void PlayUpgradeEffectAndShake(System.Action callback)
    {
        // Calls made while an effect runs are dropped, callback included.
        if (_isPlayUpgrade)
        {
            return;
        }
        _isPlayUpgrade = true;
        StartCoroutine(_PlayUpgradeEffectAndShake(callback));
        // StartCoroutine has already run up to the one-second wait, so the mask exists before the
        // coroutine destroys it.
        if (callback != null)
        {
            // A 1000 by 1000 touch area at z -500 that catches touches until the callback is
            // called.
            _mask = (new GameObject()).AddComponent<TouchableObject>();
            _mask.name = "Mask";
            _mask.transform.localPosition = new Vector3(0, 0, -500f);
            _mask.rectangle.size = new Vector2(1000, 1000);
            _mask.touchableObject.SetDownEvent(delegate()
            {
                return true; // occlusion touch
            });
        }
    }
    
    IEnumerator _PlayUpgradeEffectAndShake(System.Action callback)
    {
        EffectManager.PlayEffectAndAutoDestroy(EffectManager.EffectType.Upgrade_Body_Big, displayCar.transform.position + new Vector3(0f, 0.5f, 0f));
        Shake(displayCar.MainBody);

        yield return new WaitForSeconds(1f);
        // Cleared before the callback, so the callback may start another effect.
        _isPlayUpgrade = false;
        if (callback != null)
        {
            DestroyImmediate(_mask.gameObject);
            callback();
        }
    }

    void OnDisplayCarChange(CarProfile car)
    {
        ChangeDisplayCarTo(car);
    }

    /// <summary>
    /// The old car is destroyed at once, and the networking indicator stays up until the end. Each
    /// frame the loop checks IsLoaded; once it is true, the loop loads materials, waits for the
    /// common assembly, and exits even if isReadyForGarage is still false.
    /// </summary>
    IEnumerator _ChangeDisPlayCarTo(CarProfile car, System.Action completedCallback)
    {
        DialogManager.ShowNetworking();
        if (this.displayCar != null)
        {
            DestroyImmediate(this.displayCar.gameObject);
        }
        this.displayCar = PrefabLoader.LoadCarAssemblyCtrl(car.car_battle_data.modelName);
        if (this.displayCar == null)
        {
            Debug.LogError("Can't Load Setting of " + car.car_battle_data.modelName);
        }
        this.displayCar.PrepareForLoad(car);
        while (!this.displayCar.isReadyForGarage)
        {
            if (this.displayCar.IsLoaded)
            {
                this.displayCar.LoadMaterialsInGarage();
                yield return this.displayCar.LoadCommonAssemblyByProfile(car);
                break;
            }
            yield return 0;
        }
        this.displayCar.LoadCarLight();
        this.displayCar.transform.parent = this.transform;
        this.displayCar.transform.localPosition = this.displayCarPosition;
        // SetLayer recurses, so every child of the car ends up on the Water layer.
        SetLayer(this.displayCar.transform, LayerMask.NameToLayer("Water"));

        this.displayCar.RotateFrontWheels(-10f);
        this.displayCar.EndForLoad();

        this.displayCar.gameObject.AddComponent<GarageDisplayCarBinding>().BindTo(car);
        GarageAssemblyLooker.UpdateTargetInfo(this.displayCar);

        // Shots are taken only in the garage scene, keyed by MyCarProfile's car_id.
        if (SceneController.currentType == SceneController.Type.Garage)
        {
            CarShotManager.ShotInGarage(GarageController.MyCarProfile.car_id);
        }
        
        if (completedCallback != null)
        {
            completedCallback();
        }
        DialogManager.HideNetworking();
        yield break;
    }

    /// <summary>
    /// Returns the Coroutine so RoutineLoad can yield until the car is ready; OnDisplayCarChange
    /// ignores it.
    /// </summary>
    UnityEngine.Coroutine ChangeDisplayCarTo(CarProfile car, System.Action completedCallback = null)
    {
        return StartCoroutine(_ChangeDisPlayCarTo(car, completedCallback));
    }

    /// <summary>
    /// Depth-first over all descendants.
    /// </summary>
    void SetLayer(Transform t, int layer)
    {
        t.gameObject.layer = layer;
 
        for (int i = 0; i < t.childCount; i++)
        {
            SetLayer(t.GetChild(i), layer);
        }
    }
}
