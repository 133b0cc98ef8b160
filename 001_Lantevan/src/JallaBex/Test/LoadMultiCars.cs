/*
 * Test driver that builds and shows the cars listed in the inspector. Start first loads the game
 * config and the cube map bundle, because the car lookups and materials use them. It then loads
 * the cars one at a time, each finishing before the next begins, and finally loads the night city
 * scene additively. Each car is parented under this object at its local origin.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using JallaBex;

using UnityEngine;

namespace JallaBex.Test
{
    /// <summary>
    /// One inspector entry: color holds 0 to 255 channel values in x, y and z; decalID starts at -1
    /// and is copied unchanged to decal_id.
    /// </summary>
    [Serializable]
    public class CarInfo
    {
        public int carID;
        public Vector3 color;
        public int decalID = -1;
        public bool upgrade = true;
    }
    public class LoadMultiCars : MonoBehaviour
    {
        public CarInfo[] carInfos;

        void Awake()
        {
            RenderUtil.CreateDefaultShootCamera();
        }

        IEnumerator Start()
        {
            yield return GameConfig.LoadConfig();

            yield return StorageManager.LoadAssetBundle("CubeMap.unity3d", (ab) => CubeMapManager.Bind(ab));
            
            for (int i = 0; i < carInfos.Length; i++)
            {
                CarInfo info = carInfos[i];
                CarDataObject carData = GameConfig.Instance.carOption.FindByID(info.carID);
                CarProfile car = new CarProfile(carData);
                if (info.upgrade)
                {
                    // Upgraded cars get all seven levels set to 5; otherwise the profile keeps its
                    // starting levels.
                    car.InitilizeLevels(new List<byte>() { 5, 5, 5, 5, 5, 5, 5 });
                }
                car.decal_id = info.decalID;
                // Scales each channel into 0 to 1, e.g. (255, 128, 0) becomes (1, about 0.502, 0).
                car.skin_color = new Color(info.color.x / 255f, info.color.y / 255f, info.color.z / 255f);
                yield return StartCoroutine(LoadCar( car ));
            }

            SceneController.AssetsObject ao = new SceneController.AssetsObject("NightCityModel.unity3d");
            yield return ao.LoadAsync((p) => { });
            Application.LoadLevelAdditive("nightCityModel");

        }

        IEnumerator LoadCar(CarProfile profile)
        {
            CarAssemblyControl carPrefab = PrefabLoader.LoadCarAssemblyCtrl(profile.car_battle_data.modelName);
            if (carPrefab == null)
                Debug.LogError("Can't Load Setting of " + profile.car_battle_data.modelName);
            
            carPrefab.PrepareForLoad(profile, null);
            // Loops once per frame until preparation finishes.
            while (carPrefab.IsPrepared == false)
            {
                yield return 0;
            }
            if (!carPrefab.IsPrepared)
            {
                yield break;
            }

            // Materials, common parts and lights load in this order before positioning, and
            // EndForLoad comes last.
            carPrefab.LoadMaterialsInGarage();
            yield return carPrefab.LoadCommonAssemblyByProfile(profile);
            carPrefab.LoadCarLight();

            carPrefab.transform.parent = this.transform;
            carPrefab.transform.localPosition = new Vector3(0, 0, 0);
            OperatorUtil.SetLayer(carPrefab.transform, LayerMask.NameToLayer("Water"));
            carPrefab.RotateFrontWheels(-10);
            carPrefab.EndForLoad();
        }
    }
}
