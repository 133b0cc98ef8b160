/*
 * Builds a car model at runtime from a per-car asset bundle and gives each part materials suited
 * to the scene it will appear in. The order of calls matters. PrepareForLoad stores the profile
 * and model name and fetches the bundle. Next, one of the LoadMaterialsIn* methods builds the
 * shared materials from that bundle and a scene cubemap. Only then can LoadBody, LoadBumper,
 * LoadHood, LoadWheel and LoadPipe (or LoadCommonAssemblyByProfile) instantiate parts and assign
 * those materials. Parts go under a "MainBody" child, shadows and glow under "LightAndShadow", and
 * wheels directly under this object. Part bounds are merged into _carBounds for positioning.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;

public class CarAssemblyControl : MonoBehaviour
{
	/// <summary>
	/// Not read anywhere in this class; asset paths are built from _carName instead.
	/// </summary>
	const string CarPath = "Cars/";
	GameObject _body;
	GameObject _bumper;
	GameObject _hood;
	GameObject _pipe;
	GameObject _plate;
	/// <summary>
	/// Parent for body, bumper, hood and pipe; created in Awake so it exists before any part is
	/// loaded.
	/// </summary>
	GameObject _mainBody;
	/// <summary>
	/// Parent for the ground shadow and the front and back glow objects.
	/// </summary>
	GameObject _lightAndShadow;
	/// <summary>
	/// Folder prefix inside the bundle, set from the profile's model name in PrepareForLoad and
	/// prepended by LoadAsset.
	/// </summary>
	string _carName;
	Material _carMaterialRefect;
	Material _carMaterialTransRef;
	Material _tireMaterial;
	Material _wheelTextureMaterial;
	Material _lightReflectMaterial;
	Material _innerStreerMaterial;
	Material _wheelMaterial;
	Material _diffuseMaterial;
	Material _decalMaterial;
	Material _specularColorKeepMaterial;
	Material _plateReflectMaterial;
	Material _specularMaterial;

	Cubemap ReflectionProbe;
	Material _garageMaterial;

	CarProfile _carProfile;
	NitroController _nitro;
	/// <summary>
	/// Slots 0 and 1 hold front wheels and slots 2 and 3 rear wheels; 1 and 3 are mirrored copies
	/// of 0 and 2.
	/// </summary>
	GameObject[] Wheels = new GameObject[4];
	/// <summary>
	/// Starts as a zero-size box at the origin and is only grown by Encapsulate with the
	/// world-space renderer bounds of body, hood and bumper. It is never reset here, so reloading
	/// parts can only enlarge it.
	/// </summary>
	Bounds _carBounds = new Bounds();
	void Awake()
	{
		// These two materials do not depend on a cubemap, so they are made once here rather than
		// in the per-scene loaders; 43/255 gives a dark grey of about 0.17 per channel.
		_decalMaterial = new Material(CarShaderManager.Find("DragRacing/PrimitiveDiffuse"));
		_decalMaterial.color = Color.black;
		_specularColorKeepMaterial = new Material(CarShaderManager.Find("DragRacing/PrimitiveSpecular"));
		_specularColorKeepMaterial.SetColor("_Color", new Color(43f / 255f, 43f / 255f, 43f / 255f, 1));
		_mainBody = new GameObject("MainBody");
		_mainBody.transform.parent = transform;
		_lightAndShadow = new GameObject("LightAndShadow");
		_lightAndShadow.transform.parent = transform;

	}
	[ContextMenu("TestPrint")]
	public void TestPrint()
	{
		// Needs PrepareForLoad to have set _carProfile first.
		_carProfile.CalculateScore();
	}
	public GameObject MainBody
	{
		get{ return _mainBody;}
	}

	public Material CarMaterialRefect
	{
		get
		{
			return _carMaterialRefect;
		}
	}

	public Material CarMaterialTransRef
	{
		get
		{
			return _carMaterialTransRef;
		}
	}

	/// <summary>
	/// The callback only stores the bundle and sets _loaded. The returned coroutine is whatever
	/// StorageManager.LoadCarAssetBundle hands back, so callers can yield on it before loading
	/// materials or parts.
	/// </summary>
	public Coroutine PrepareForLoad(CarProfile profile, Action watchBakCallBack=null)
	{
		Action callback = watchBakCallBack;
		CarAssemblyControl _this = this;
		_carProfile = profile;
		_carName = profile.car_battle_data.modelName;
		return StorageManager.LoadCarAssetBundle(profile.car_id, (bundle) =>
		   {
			   _this._loaded = true;
			   _this._assetBundle = bundle;
			   if (callback != null)
				   callback();
		   });
	}
	private bool _loaded;
	public bool IsPrepared
	{
		get
		{
			// True as soon as a non-null bundle is stored, whereas IsLoaded turns true even if the
			// callback delivered null.
			return _assetBundle != null;
		}
	}

	public bool IsLoaded
	{
		get
		{
			return _loaded;
		}
	}

	public void EndForLoad()
	{
		// Passes false to the manager's Unload; parts must be instantiated before this, since
		// LoadAsset reads _assetBundle.
		AssetBundleManager.Unload(_assetBundle, false);
	}
	AssetBundle _assetBundle;
	T LoadAsset<T>(string name) where T : UnityEngine.Object
	{
		// Paths are relative to the model folder; for a model name of "X", "Body" is looked up as
		// "X/Body". It returns null when the asset is missing or is not of type T, which the _G
		// fallbacks rely on.
		return _assetBundle.Load(_carName + "/" + name, typeof(T)) as T;
	}
	public void LoadSounds()
	{
		// Without a profile no player is added; each later call adds another EngineSoundPlayer
		// component.
		if (_carProfile == null)
			return;
		_engineSoundGroup = gameObject.AddComponent<EngineSoundPlayer>();

	}
	EngineSoundPlayer _engineSoundGroup;
	public EngineSoundPlayer EngineSound
	{
		get
		{
			return _engineSoundGroup;
		}
	}
	public Car AddCarScript()
	{
		// Reuses an existing Car component so repeated calls do not stack copies.
		Car car = GetComponent<Car>();
		if (car == null)
		{
			car = gameObject.AddComponent<Car>();
		}
		return car;
	}
	bool _garageMaterialsLoaded;

	/// <summary>
	/// True once the garage materials are set and the body is on, so the car can be shown there.
	/// </summary>
	public bool isReadyForGarage
	{
		get
		{
			return _garageMaterialsLoaded && _body != null;
		}
	}

	// 车库当中的材质
	public void LoadMaterialsInGarage()
	{
		// Only this loader sets the flag and nothing here clears it, so isReadyForGarage stays
		// true after switching to another scene's materials.
		_garageMaterialsLoaded = true;
		ReflectionProbe = CubeMapManager.LoadGarageBox();
		// Each LoadMaterialsIn* variant rebuilds the same set of fields and differs only in
		// cubemap, shader choice and reflection strength (garage 0.3 body and 0.5 wheel; booth 0.3
		// wheel only; night 0.4 body; track 0.6 body). Parts already placed keep their old
		// materials until they are reloaded.
		_carMaterialRefect = new Material(CarShaderManager.Find("DragRacing/CarReflect"));
		_carMaterialRefect.SetTexture("_Cube", ReflectionProbe);
		_carMaterialRefect.SetFloat("_RefStrength", 0.3f);
		_carMaterialTransRef = new Material(CarShaderManager.Find("DragRacing/CarReflectTrans"));
		_carMaterialTransRef.SetTexture("_Cube", ReflectionProbe);
		_wheelMaterial = new Material(CarShaderManager.Find("DragRacing/CarWheel"));
		_wheelMaterial.SetTexture("_Cube", ReflectionProbe);
		_wheelMaterial.SetFloat("_RefStrength", 0.5f);
		_plateReflectMaterial = new Material(CarShaderManager.Find("DragRacing/PlateReflect"));
		_plateReflectMaterial.color = Color.white;
		_plateReflectMaterial.SetTexture("_Cube", ReflectionProbe);
		// Must run after _plateReflectMaterial is created, because LoadCommonMaterials writes the
		// default plate text into it.
		LoadCommonMaterials();
	}

	public void LoadMaterialsInBooth()
	{
		ReflectionProbe = CubeMapManager.LoadBoothBox();
		_carMaterialRefect = new Material(CarShaderManager.Find("DragRacing/CarReflect"));
		_carMaterialRefect.SetTexture("_Cube", ReflectionProbe);
		_carMaterialTransRef = new Material(CarShaderManager.Find("DragRacing/CarReflectTrans"));
		_carMaterialTransRef.SetTexture("_Cube", ReflectionProbe);
		_wheelMaterial = new Material(CarShaderManager.Find("DragRacing/CarWheel"));
		_wheelMaterial.SetTexture("_Cube", ReflectionProbe);
		_wheelMaterial.SetFloat("_RefStrength", 0.3f);
		_plateReflectMaterial = new Material(CarShaderManager.Find("DragRacing/PlateReflect"));
		_plateReflectMaterial.color = Color.white;
		_plateReflectMaterial.SetTexture("_Cube", ReflectionProbe);
		LoadCommonMaterials();
	}

	//在夜晚中材质加载
	public void LoadMaterialsInNightScene()
	{
		ReflectionProbe = CubeMapManager.LoadNightCityBox();
		_carMaterialRefect = new Material(CarShaderManager.Find("DragRacing/RacingCarReflectA"));
		_carMaterialRefect.SetTexture("_Cube", ReflectionProbe);
		_carMaterialRefect.SetFloat("_RefStrength", 0.4f);
		_carMaterialTransRef = new Material(CarShaderManager.Find("DragRacing/RacingWindowReflect"));
		_carMaterialTransRef.SetTexture("_Cube", ReflectionProbe);
		_wheelMaterial = new Material(CarShaderManager.Find("DragRacing/CarWheel"));
		_wheelMaterial.SetTexture("_Cube", ReflectionProbe);
		_plateReflectMaterial = new Material(CarShaderManager.Find("DragRacing/PlateReflect"));
		_plateReflectMaterial.color = Color.white;
		_plateReflectMaterial.SetTexture("_Cube", ReflectionProbe);
		LoadCommonMaterials();
	}


	// 在跑道中的材质。
	public void LoadMaterialsInTrack()
	{
		// The track cubemap comes straight from Resources rather than from CubeMapManager.
		ReflectionProbe = Resources.Load("CubeMap/RacingTrackBox", typeof(Cubemap)) as Cubemap;
		_carMaterialRefect = new Material(CarShaderManager.Find("DragRacing/RacingCarReflectA"));
		_carMaterialRefect.SetTexture("_Cube", ReflectionProbe);
		_carMaterialRefect.SetFloat("_RefStrength", 0.6f);
		_carMaterialTransRef = new Material(CarShaderManager.Find("DragRacing/RacingWindowReflect"));
		_carMaterialTransRef.SetTexture("_Cube", ReflectionProbe);
		_wheelMaterial = new Material(CarShaderManager.Find("DragRacing/CarWheel"));
		_wheelMaterial.SetTexture("_Cube", ReflectionProbe);
		_plateReflectMaterial = new Material(CarShaderManager.Find("DragRacing/PlateReflect"));
		_plateReflectMaterial.color = Color.white;
		_plateReflectMaterial.SetTexture("_Cube", ReflectionProbe);
		LoadCommonMaterials();
	}

	/// <summary>
	/// Shared tail of every scene loader; it reads textures through LoadAsset, so the bundle must
	/// already be loaded. LoadWheel later writes into _tireMaterial and _wheelTextureMaterial, so
	/// they must exist before any wheel is loaded.
	/// </summary>
	private void LoadCommonMaterials()
	{
		Texture2D lightTexture = LoadLightTexture();
		_tireMaterial = new Material(Shader.Find("Unlit/Transparent"));
		_wheelTextureMaterial = new Material(Shader.Find("Unlit/Texture"));
		_lightReflectMaterial = new Material(CarShaderManager.Find("DragRacing/CarLightReflect"));
		_lightReflectMaterial.SetTexture("_MainTex", lightTexture);
		_lightReflectMaterial.SetTexture("_Cube", ReflectionProbe);
		_innerStreerMaterial = new Material(CarShaderManager.Find("DragRacing/CarWheel"));
		_innerStreerMaterial.SetTexture("_DecalTex", lightTexture);
		_innerStreerMaterial.SetTexture("_Cube", ReflectionProbe);
		_specularMaterial = new Material(CarShaderManager.Find("DragRacing/TexSpecular"));
		_specularMaterial.SetTexture("_MainTex", lightTexture);
		_diffuseMaterial = new Material(Shader.Find("Diffuse"));
		_diffuseMaterial.color = Color.black;
		// Sets a default plate text; LoadCommonAssemblyByProfile later overwrites it with the
		// owner's name.
		SetPlateText("Speedy Co");
		_garageMaterial = new Material(CarShaderManager.Find("DragRacing/ColorSpecularReflect"));
		_garageMaterial.SetColor("_Color", Color.gray);
		_garageMaterial.SetTexture("_Cube", ReflectionProbe);
		_garageMaterial.SetFloat("_RefStrength", 1.0f);
	}

	Material LoadLogoMaterial()
	{
		// A fresh material is created on each call, one per bumper load.
		Material material = new Material(Shader.Find("Unlit/Transparent"));
		Texture2D texture = LoadAsset<Texture2D>("Textures/Tex_Logo");
		material.mainTexture = texture;
		return material;
	}

	//加载图案
	public Coroutine LoadDecal(int decalId)
	{
		// Releases assets no longer referenced before the next decal is fetched.
		Resources.UnloadUnusedAssets();
		// Any negative id clears both decal layers and returns null instead of a coroutine, so
		// callers yielding on the result must allow for null.
		if (decalId < 0)
		{
			_carMaterialRefect.SetTexture("_DecalTex", null);
			_carMaterialRefect.SetTexture("_DecalTex2", null);
			return null;
		}
		return DecalManager.LoadDecalTextureAsync(decalId, (r, t, reverse) =>
		{

			_carMaterialRefect.SetTexture("_DecalTex", r);
			_carMaterialRefect.SetTexture("_DecalTex2", t);

			// The reverse flag chooses the UV mapping. Reverse shifts the first layer up by one at
			// unit scale and leaves _uvMatrix2 as it was. Otherwise the first layer is scaled 2x2
			// and shifted down by one, and the second is scaled 2 in v only.
			if (reverse)
			{
				_carMaterialRefect.SetMatrix("_uvMatrix", Matrix4x4.TRS(new Vector3(0, 1, 0), Quaternion.identity, new Vector3(1, 1, 1)));
			}
			else
			{
				_carMaterialRefect.SetMatrix("_uvMatrix", Matrix4x4.TRS(new Vector3(0, -1), Quaternion.identity, new Vector3(2, 2, 1)));
				_carMaterialRefect.SetMatrix("_uvMatrix2", Matrix4x4.TRS(new Vector3(0, 0), Quaternion.identity, new Vector3(1, 2, 1)));
			}
		});
	}
	/// <summary>
	/// A Body upgrade swaps bumper and hood at the same level; kinds other than Body, Tires and
	/// Intake are ignored.
	/// </summary>
	public void LoadAssembly(CarAssembly assembly, int level)
	{
		if (assembly == CarAssembly.Body)
		{
			LoadBumper(level);
			LoadHood(level);
		}
		else if (assembly == CarAssembly.Tires)
		{
			LoadWheel(level);
		}
		else if (assembly == CarAssembly.Intake)
		{
			LoadPipe(level);
		}
	}

	/// <summary>
	/// Full build in one call: it reads three upgrade levels from the profile, loads every part,
	/// then colours the body and writes the owner's name. The decal coroutine (or null for a
	/// negative id) is returned so the caller can wait for the texture.
	/// </summary>
	public Coroutine LoadCommonAssemblyByProfile(CarProfile profile)
	{
		int bodyLv = profile.GetLevel(CarAssembly.Body);
		int wheelLv = profile.GetLevel(CarAssembly.Tires);
		int pipeLv = profile.GetLevel(CarAssembly.Intake);
		LoadBody();
		LoadBumper(bodyLv);
		LoadHood(bodyLv);
		LoadWheel(wheelLv);
		LoadPipe(pipeLv);
		SetBodyColor(profile.skin_color);
		SetPlateText(profile.owner_name);
		return LoadDecal(profile.decal_id);
	}

	public void TakeOffset()
	{
		//将车的位置偏移到合理的位置上去。
		_mainBody.transform.localPosition -= new Vector3(0, 0, _carBounds.extents.z);
		_lightAndShadow.transform.localPosition -= new Vector3(0, 0, _carBounds.extents.z);
		foreach (var t in Wheels)
		{
			t.transform.localPosition -= new Vector3(0, 0, _carBounds.extents.z);
		}
	}

	public void RefreshLayer()
	{
		// Moves this object and all its children onto the layer named "Water".
		OperatorUtil.SetLayer(transform, LayerMask.NameToLayer("Water"));
	}

	//焕排
	public void LoadPipe(int level = 0)
	{
		// The old pipe is destroyed first; as a nitro effect is parented under it, destroying the
		// pipe also removes that effect.
		if (_pipe != null)
			Destroy(_pipe);

		GameObject prefab = null;
		// Levels 2 and up try the "Pipe_G" variant and fall back to "Pipe" when the bundle lacks
		// it.
		if (level > 1)
			prefab = LoadAsset<GameObject>("Pipe_G");
		if (prefab == null)
			prefab = LoadAsset<GameObject>("Pipe");
		_pipe = Instantiate(prefab) as GameObject;
		_pipe.renderer.sharedMaterial = _innerStreerMaterial;
		_pipe.transform.parent = _mainBody.transform;
		_pipe.transform.localPosition = Vector3.zero;
		_pipe.transform.localEulerAngles = Vector3.zero;
		_pipe.transform.localScale = Vector3.one;
		// The optional "Pipe_B" child keeps the fixed dark specular look instead of the pipe
		// material.
		Transform pipe_B = _pipe.transform.Find("Pipe_B");
		if (pipe_B != null)
		{
			pipe_B.renderer.sharedMaterial = _specularColorKeepMaterial;
		}

	}
	public NitroController LoadNitro()
	{
		// Returns the cached effect; once its pipe has been destroyed, Unity's null check fails
		// and a new one is built.
		if (_nitro != null)
			return _nitro;
		_nitro = (Instantiate(Resources.Load("Effect3D/Prefabs/Nitro")) as GameObject).GetComponent<NitroController>();
		// Requires a loaded pipe; BindTo then ties the effect to the pipe's transform.
		_nitro.transform.parent = _pipe.transform;
		_nitro.transform.localPosition = Vector3.zero;
		_nitro.BindTo(_pipe.transform);
		return _nitro;
	}

	public void LoadBody()
	{
		_body = Instantiate(LoadAsset<GameObject>("Body")) as GameObject;
		_body.transform.parent = _mainBody.transform;
		_body.transform.localPosition = Vector3.zero;
		_body.transform.localEulerAngles = Vector3.zero;
		_body.transform.localScale = Vector3.one;
		_body.name = "Body";
		_body.renderer.sharedMaterial = _carMaterialRefect;
		// The body prefab must contain Glass, GlassFrame, Interior and Mirror children, each given
		// a fixed material.
		_body.transform.Find("Glass").renderer.sharedMaterial = _carMaterialTransRef;
		_body.transform.Find("GlassFrame").renderer.sharedMaterial = _specularColorKeepMaterial;
		_body.transform.Find("Interior").renderer.sharedMaterial = _decalMaterial;
		_body.transform.Find("Mirror").renderer.sharedMaterial = _garageMaterial;
		_carBounds.Encapsulate(_body.renderer.bounds);
		Transform shadow = _body.transform.Find("D_Shadow");
		GameObject carShadow = Instantiate(Resources.Load("CarShadow/Mod_CarShadow", typeof(GameObject))) as GameObject;
		Material shadowMaterial = null;
		// A "D_Shadow" anchor gets the normal shadow material; otherwise "D_Shadow2" is tried and
		// the long shadow material is used, even if that anchor is absent too.
		if (shadow != null)
		{
			shadowMaterial = Resources.Load("CarShadow/Mat_CarShadow", typeof(Material)) as Material;
		}
		else
		{
			shadow = _body.transform.Find("D_Shadow2");
			shadowMaterial = Resources.Load("CarShadow/Mat_CarShadowLong", typeof(Material)) as Material;
		}
		carShadow.name = "CarShadow";
		carShadow.renderer.sharedMaterial = shadowMaterial;
		if (shadow != null)
		{
			// Parenting to the anchor first lets the shadow take the anchor's placement plus 0.03
			// up. Re-parenting to LightAndShadow keeps that world placement, because setting
			// Transform.parent preserves world position.
			carShadow.transform.parent = shadow;
			carShadow.transform.localScale = Vector3.one;
			carShadow.transform.localPosition = new Vector3(0f, 0.03f, 0f);
			carShadow.transform.localRotation = Quaternion.identity;
			carShadow.transform.parent = _lightAndShadow.transform;
		}
		else
		{
			carShadow.transform.parent = _lightAndShadow.transform;
			carShadow.transform.position = new Vector3(0, 0.001f, 0f);
			carShadow.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			// With no anchor the shadow is sized from the merged bounds; for bounds 2 wide and 4.5
			// long the scale is (1.08, 1, 1.206). At this point the bounds hold only the body
			// unless parts were loaded earlier.
			carShadow.transform.localScale = new Vector3(_carBounds.size.x * 0.54f, 1f, _carBounds.size.z * 0.268f);
		}
	}
	public void LoadHood(int level = 0)
	{
		UnityEngine.Object prefab = null;
		// Levels 2 and up try "Hood_G", falling back to "Hood".
		if (level > 1)
		{
			prefab = LoadAsset<GameObject>("Hood_G");
		}
		if (prefab == null)
			prefab = LoadAsset<GameObject>("Hood");
		if (_hood != null)
			Destroy(_hood);
		// The old hood is already gone here, so a bundle with no hood asset leaves the car without
		// one and _hood refers to the destroyed object.
		if (prefab == null)
			return;
		_hood = Instantiate(prefab) as GameObject;
		_hood.transform.parent = _mainBody.transform;
		_hood.transform.localPosition = Vector3.zero;
		_hood.transform.localEulerAngles = Vector3.zero;
		_hood.transform.localScale = Vector3.one;
		_hood.name = "Hood";
		_hood.renderer.sharedMaterial = _carMaterialRefect;
		_carBounds.Encapsulate(_hood.renderer.bounds);
	}


	public void LoadBumper(int level = 0)
	{
		UnityEngine.Object prefab = null;

		// Bumpers switch to the "_G" variant only above level 3, unlike hood, pipe and wheels,
		// which switch above level 1.
		if (level > 3)
		{
			prefab = LoadAsset<GameObject>("Bumper_G");
		}
		if (prefab == null)
		{
			prefab = LoadAsset<GameObject>("Bumper");
		}
		if (_bumper != null)
			Destroy(_bumper);
		_bumper = Instantiate(prefab) as GameObject;
		_bumper.transform.parent = _mainBody.transform;
		_bumper.transform.localPosition = Vector3.zero;
		_bumper.transform.localEulerAngles = Vector3.zero;
		_bumper.transform.localScale = Vector3.one;
		_bumper.name = "Bumper";
		_bumper.renderer.sharedMaterial = _carMaterialRefect;
		// "Light", "Chassis" and "Plate" children are required; "Light_B", "Silver" and "Logo" are
		// optional.
		_bumper.transform.Find("Light").renderer.sharedMaterial = _lightReflectMaterial;
		_bumper.transform.Find("Chassis").renderer.sharedMaterial = _specularColorKeepMaterial;

		Transform Silver = _bumper.transform.Find("Light_B");
		if (Silver != null)
		{
			Silver.renderer.sharedMaterial = _specularMaterial;
		}
		_plate = _bumper.transform.Find("Plate").gameObject;
		_plate.name = "Plate";
		_plate.renderer.sharedMaterial = _plateReflectMaterial;

		Transform silver = _bumper.transform.Find("Silver");
		if (silver != null)
		{
			silver.renderer.sharedMaterial = _garageMaterial;
		}


		Transform logo = _bumper.transform.Find("Logo");
		if (logo != null)
		{
			Material logoMaterail = LoadLogoMaterial();
			logo.renderer.sharedMaterial = logoMaterail;
		}
		_carBounds.Encapsulate(_bumper.renderer.bounds);

		int i = 1;
		while (true)
		{
			// Adds a star glow under Light/D_FLight_1, D_FLight_2 and so on, stopping at the first
			// missing index.
			Transform t = _bumper.transform.Find("Light/D_FLight_" + (i++));
			if (t == null)
				break;
			GameObject star = Instantiate(Resources.Load("CarLight/Mod_CarLight", typeof(GameObject))) as GameObject;
			star.name = "LightStar";
			star.transform.parent = t;
			star.transform.localPosition = Vector3.zero;
			star.transform.localRotation = Quaternion.identity;
			star.transform.localScale = Vector3.one;
			star.AddComponent<CarLight>();
		}
		i = 1;
		while (true)
		{
			// The second pass looks for D_FLight_11, D_FLight_12 and so on. 2 - (i % 2) alternates
			// the prefab: i=1 loads "Mod_CarLight11", i=2 "Mod_CarLight12", i=3 "Mod_CarLight11".
			Transform t = _bumper.transform.Find("Light/D_FLight_1" + (i));
			if (t == null)
				break;
			GameObject star = Instantiate(Resources.Load("CarLight/Mod_CarLight1" + (2 - (i % 2)), typeof(GameObject))) as GameObject;
			star.name = "LightLine";
			star.transform.parent = t;
			star.transform.localPosition = Vector3.zero;
			star.transform.localRotation = Quaternion.identity;
			star.transform.localScale = Vector3.one;
			star.AddComponent<CarLightLine>();
			i++;
		}
	}
	//亮光背后的那一个光效
	public void LoadCarLight()
	{
		GameObject carLightFront = Instantiate(Resources.Load("CarLight/Mod_CarLight_F", typeof(GameObject))) as GameObject;
		GameObject carLightBack = Instantiate(Resources.Load("CarLight/Mod_CarLight_B", typeof(GameObject))) as GameObject;
		carLightFront.name = "CarLightFront";
		carLightBack.name = "CarLightBack";
		carLightFront.transform.parent = _lightAndShadow.transform;
		carLightBack.transform.parent = _lightAndShadow.transform;
		// Both glows sit 0.02 up and one unit beyond the body's x extent along z, in front and
		// behind; the body must be loaded first.
		carLightFront.transform.localPosition = new Vector3(0f, 0.02f, _body.renderer.bounds.extents.x + 1f);
		carLightBack.transform.localPosition = new Vector3(0f, 0.02f, -_body.renderer.bounds.extents.x - 1f);
	}
	/// <summary>
	/// 加载亮光svsp图
	/// </summary>
	Texture2D LoadLightTexture()
	{
		// The bundle's own texture wins; Resources holds the shared fallback.
		Texture2D tex = LoadAsset<Texture2D>("Textures/Tex_Light");
		if (tex == null)
			tex = Resources.Load("Textures/Tex_Light",typeof(Texture2D)) as Texture2D;
		return tex;
	}
	/// <summary>
	/// 轮胎的背景图
	/// </summary>
	Texture2D LoadWheelTexture()
	{
		Texture2D tex = LoadAsset<Texture2D>("Textures/Tex_Wheel");
		if (tex == null)
			tex = Resources.Load("Textures/Tex_Wheel",typeof(Texture2D)) as Texture2D;
		return tex;
	}
	/// <summary>
	/// 轮毂中间的标志
	/// </summary>
	Texture2D LoadWheelHubTexture(int level)
	{
		string name = level > 1 ? "Textures/Tex_WheelHub_G" : "Textures/Tex_WheelHub";
		Texture2D tex = null;
		// The lookup order is the bundle "_G" hub, then Resources "_G" (levels 2 and up only),
		// then the bundle base hub, then the Resources base hub.
		if (level > 1)
		{
			tex = LoadAsset<Texture2D>("Textures/Tex_WheelHub_G");
			if (tex == null)
				tex = Resources.Load("Textures/Tex_WheelHub_G",typeof(Texture2D)) as Texture2D;
		}

		if (tex == null)
		{
			tex = LoadAsset<Texture2D>("Textures/Tex_WheelHub");
			if (tex == null)
				tex = Resources.Load("Textures/Tex_WheelHub",typeof(Texture2D)) as Texture2D;
		}
		return tex;
	}


	Texture2D LoadPlateTexture()
	{
		Texture2D tex = null;
		// Only the Resources copy is ever used here.
		if (tex == null)
			tex = Resources.Load("Textures/Tex_Plate", typeof(Texture2D)) as Texture2D;
		return tex;
	}


	/// <summary>
	/// The parameter is an upgrade level: values of 2 and up try the "_G" brake prefabs per axle,
	/// falling back to the plain ones independently.
	/// </summary>
	public GameObject[] LoadWheel(int isPro = 0)
	{
		for (int i = 0; i < Wheels.Length; i++)
			Destroy(Wheels[i]);

		Texture2D wheelTexture = LoadWheelTexture();
		Texture2D wheelHubTexture = LoadWheelHubTexture(isPro);
		// These writes change shared materials, so every wheel using them, old or new, shows the
		// new textures.
		_tireMaterial.mainTexture = wheelTexture;
		_wheelTextureMaterial.mainTexture = wheelTexture;
		_wheelMaterial.SetTexture("_DecalTex", wheelHubTexture);

		GameObject FrontWheelInstance = null;
		GameObject RearWheelInstance = null;
		if (isPro > 1)
		{
			FrontWheelInstance = LoadAsset<GameObject>("Brake_F_G");
			RearWheelInstance = LoadAsset<GameObject>("Brake_B_G");
		}
		if (FrontWheelInstance == null)
			FrontWheelInstance = LoadAsset<GameObject>("Brake_F");
		if (RearWheelInstance == null)
			RearWheelInstance = LoadAsset<GameObject>("Brake_B");

		Wheels[0] = Instantiate(FrontWheelInstance) as GameObject;
		Wheels[0].renderer.sharedMaterial = _tireMaterial;

		// Cloning the placed front wheel copies its material assignment, so only slots 0 and 2
		// need it set.
		Wheels[1] = Instantiate(Wheels[0]) as GameObject;


		Wheels[2] = Instantiate(RearWheelInstance) as GameObject;
		Wheels[2].renderer.sharedMaterial = _tireMaterial;

		Wheels[3] = Instantiate(Wheels[2]) as GameObject;


		for (int i = 0; i < Wheels.Length; i++)
		{
			//得到轮子真正的材质
			Wheels[i].transform.parent = transform;
			Wheels[i].name = "Wheel_" + i;
			Wheels[i].transform.Find("Wheel").renderer.sharedMaterial = _wheelTextureMaterial;
			Wheels[i].transform.Find("Wheel/WheelHub").renderer.sharedMaterial = _wheelMaterial;
		}
		//调整位置
		Vector3 pos = Wheels[1].transform.localPosition;
		// Negating x mirrors the copy to the other side; a front wheel at local x 0.8 gives its
		// twin x -0.8, and a negative x scale flips the mesh to match.
		pos.Scale(new Vector3(-1, 1, 1));
		Wheels[1].transform.localPosition = pos;
		Wheels[1].transform.localScale = new Vector3(-1f, 1f, 1f);

		pos = Wheels[3].transform.localPosition;
		pos.Scale(new Vector3(-1, 1, 1));
		Wheels[3].transform.localPosition = pos;
		Wheels[3].transform.localScale = new Vector3(-1f, 1f, 1f);

		return Wheels;
	}

	public void SetBodyColor(Color color)
	{

		_carMaterialRefect.color = color;
		// Perceived brightness with weights 0.3, 0.59 and 0.11 drives the specular value from 10
		// to 50. White gives 50, black 10 and pure red 0.3, which gives 22.
		float diffuseValue = 0.3f * color.r + 0.59f * color.g + 0.11f * color.b;
		float specular = 10 + 40 * diffuseValue;
		_carMaterialRefect.SetFloat("_Spec", specular);
	}


	public void SetPlateText(string text)
	{
		// An existing plate render texture is reused, while a freshly built plate material gets a
		// new 128x64 target with a 16-bit depth buffer.
		Texture tex = _plateReflectMaterial.GetTexture("_TextTex");
		if (tex == null)
			tex = new RenderTexture(128, 64, 16);
		RenderUtil.RenderText(tex as RenderTexture, text);
		_plateReflectMaterial.SetTexture("_TextTex", tex);
	}
	public GameObject[] WheelObjects
	{
		get
		{
			return Wheels;
		}
	}

	public void RotateFrontWheels(float angle)
	{
		// Sets an absolute yaw on slots 0 and 1 only, the front pair, replacing any earlier
		// rotation.
		Wheels[0].transform.localRotation = Quaternion.Euler(0, angle, 0);
		Wheels[1].transform.localRotation = Quaternion.Euler(0, angle, 0);
	}
	public NitroController Nitro
	{
		get
		{
			return _nitro;
		}
	}

	/// <summary>
	/// The licence plate's material; the racing car turns its text with the distance run.
	/// </summary>
	public Material PlateMaterial
	{
		get
		{
			return _plateReflectMaterial;
		}
	}

	/// <summary>
	/// Recursive depth-first walk that assigns the layer to this transform and every descendant.
	/// </summary>
	public static void SetLayer(Transform transform, int layer)
	{
		transform.gameObject.layer = layer;
		for (int i = 0; i < transform.childCount; i++)
		{
			SetLayer(transform.GetChild(i), layer);
		}
	}

	public Vector3 FrontPoint
	{
		get
		{
			// The merged bounds are world-space renderer boxes, so a center z of 0 with extent 2.2
			// gives a point at z 2.2, the box's far face in +z.
			return _carBounds.center + new Vector3(0f, 0f, _carBounds.extents.z);
		}
	}

}
