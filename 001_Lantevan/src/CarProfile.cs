/*
 * Holds one car's upgrade state and derives its ratings from it: a level per CarAssembly part, the
 * extra torque or gear-time value applied at each level, and cosmetic choices such as decal,
 * colour and plate text. Constructors build it from a bare car definition, from an opponent's
 * CarInfo or from replay data. The last two lay stored levels and values over the definition's
 * base figures. Getters turn levels into display power, weight, grip and gear time, and preview
 * ranges for a next level, using the base_power and power_multi computed at construction.
 * CalculateScore hands the whole profile to CarCalculateUtil, which also fills the per-gear shift
 * points, and several setters raise the events declared at the end.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.Race;

/// <summary>
/// car data which don't include any fake data.
/// When you have a CarProfile object, you can get any information about this car.
/// </summary>
public class CarProfile
{
	// constructor

	/// <summary>
	/// get car profile by hardware ID
	/// </summary>
	/// <param name="id">hardware id.</param>
	/// <param name="compute">If set to <c>true</c> compute.</param>
	public CarProfile (int id,bool compute=true) : this (GameConfig.FindCarByID(id),null,compute)
	{
	}

	/// <summary>
	/// used on hq race start.get car profile from CarReplayData
	/// </summary>
	/// <param name="car">Car.</param>
	public CarProfile (CarReplayData car,bool compute=true) : this((int)car.CarID,false)
	{
		// Chains through the hardware-ID constructor with compute off, so levels start at zero and
		// the four value arrays have five slots. Replay levels then overwrite each part by index,
		// which assumes Level is ordered as the CarAssembly values 0, 1, 2 and so on.
		for(int i=0;i<car.Level.Count;i++)
		{
			level_dic[(CarAssembly)i]=(int)car.Level[i];
		}
		
		
		this.decal_id=(int)car.DecalID;
		this.skin_color=OperatorUtil.IntToColor(car.Color);
		
		// Replay data carries only the value for each part's current level, so just that slot is
		// filled. For example, engine level 3 writes engineT_list[2]; lower slots stay 0 and level
		// 0 writes nothing.
		if(engine_lv>0)
		{
			engineT_list[engine_lv-1]=(float)car.EngineTAdd;
			
		}
		if(turbo_lv>0)
		{
			turboT_list[turbo_lv-1]=(float)car.TurboTAdd;
		}
		if(intake_lv>0)
		{
			intakeT_list[intake_lv-1]=(float)car.IntakeTAdd;
		}
		
		if(gearbox_lv>0)
		{
			gear_change_list[gearbox_lv-1]=(float)car.GearAdd;
		}
		
		this.license_name=car.LicenseText;
		// Scoring waits until levels and values are in place, which is why the chained constructor
		// was told not to compute.
		if(compute)
		{
			CalculateScore();
		}
	}
	
	/// <summary>
	/// used to place opponent
	/// </summary>
	/// <param name="profile">Profile.</param>
	public CarProfile(CarInfo profile,bool callculate=true)
	{
		// profile.levels is read by position: 0 engine, 1 turbo, 2 intake, 3 nitro, 4 tires, 5
		// body, 6 gearbox, so it needs at least seven entries.
		level_dic.Add(CarAssembly.Engine,(int)profile.levels[0]);
		level_dic.Add(CarAssembly.Turbo,(int)profile.levels[1]);
		level_dic.Add(CarAssembly.Intake,(int)profile.levels[2]);
		level_dic.Add(CarAssembly.Nitro,(int)profile.levels[3]);
		level_dic.Add(CarAssembly.Tires,(int)profile.levels[4]);
		level_dic.Add(CarAssembly.Body,(int)profile.levels[5]);
		level_dic.Add(CarAssembly.GearBox,(int)profile.levels[6]);
		
		// Each value array takes its length from the record rather than the fixed five used by the
		// CarDataObject constructor; the GetXxxAdd getters index these with level minus one.
		engineT_list=new float[profile.engineT.Count];
		for(int i=0;i<engineT_list.Length;i++)
		{
			engineT_list[i]=(float)profile.engineT[i];
		}
		
		
		turboT_list=new float[profile.turboT.Count];
		for(int i=0;i<turboT_list.Length;i++)
		{
			turboT_list[i]=(float)profile.turboT[i];
		}
		
		
		intakeT_list=new float[profile.intakeT.Count];
		for(int i=0;i<intakeT_list.Length;i++)
		{
			intakeT_list[i]=(float)profile.intakeT[i];
		}
		
		
		gear_change_list=new float[profile.gear_change.Count];
		for(int i=0;i<gear_change_list.Length;i++)
		{
			gear_change_list[i]=(float)profile.gear_change[i];
		}
	
		hardware_id=profile.hardware_id;
		car_data=GameConfig.FindCarByID(profile.hardware_id);
		// Both base figures come from the car definition, which also reports the top levels
		// through the out parameters; every display power formula divides by power_multi.
		power_multi=car_data.CalculateBaseT(out max_power_t_lv);
		base_power=car_data.CalculateBasePower(out max_engine_lv);
		
		decal_id=profile.skin_id;
		current_skin_color=OperatorUtil.IntToColor(profile.skin_color);

		guid=profile.guid;
		
		license_name=profile.license_name;
		
		// Owned colours and decals are sets, so repeated entries in the record collapse to one.
		foreach(int color in profile.colors)
		{	
			owned_color_set.Add(OperatorUtil.IntToColor(color));
		}
		
		foreach(short decal in profile.skins)
		{
			owned_decal_set.Add((int)decal);
		}
		
		license_icon=profile.license_icon;


		if(callculate)
			CalculateScore();
	}
	
	
	
	public CarProfile(CarDataObject data,string guid=null,bool compute=true)
	{
		// Starts a stock car: every part at level 0, five zeroed value slots per part, black paint
		// and the car's own ID as decal.
		hardware_id=data.carId;
		level_dic.Add(CarAssembly.Engine,0);
		level_dic.Add(CarAssembly.Turbo,0);
		level_dic.Add(CarAssembly.Intake,0);
		level_dic.Add(CarAssembly.Nitro,0);
		level_dic.Add(CarAssembly.Tires,0);
		level_dic.Add(CarAssembly.Body,0);
		level_dic.Add(CarAssembly.GearBox,0);

		engineT_list=new float[5];
		turboT_list=new float[5];
		intakeT_list=new float[5];
		gear_change_list=new float[5];
		car_data=data;
		
		power_multi=data.CalculateBaseT(out max_power_t_lv);
		
		base_power=data.CalculateBasePower(out max_engine_lv);
		current_skin_color=Color.black;

		// A null guid gets a fresh random GUID string, so two profiles of the same car get
		// distinct car_profile_id values unless a guid is passed in.
		if(guid==null)
			guid=System.Guid.NewGuid().ToString();

		this.guid=guid;
	
		decal_id=data.carId;
		if(compute)
			CalculateScore();
	}

	
	/// <summary>
	/// Writes every stored value to the Unity log in the order engine, turbo, intake, gearbox, one
	/// entry per slot.
	/// </summary>
	public void TestPrint()
	{
		for(int i=0;i<engineT_list.Length;i++)
		{
			Debug.Log(engineT_list[i]);
		}
		
		for(int i=0;i<turboT_list.Length;i++)
		{
			Debug.Log(turboT_list[i]);
		}
		
		for(int i=0;i<intakeT_list.Length;i++)
		{
			Debug.Log(intakeT_list[i]);
		}
		
		for(int i=0;i<gear_change_list.Length;i++)
		{
			Debug.Log(gear_change_list[i]);
		}
	}

	#region properties
	private CarDataObject car_data;
	private string guid;
	public string car_profile_id
	{
		get
		{
			return guid;
		}
	}

	private int hardware_id;

	private float[] engineT_list;
	private float[] turboT_list;
	private float[] intakeT_list;
	private float[] gear_change_list;
	
	private float power_multi;
	private float base_power;
	
	private int max_power_t_lv;
	private int max_engine_lv;
	
	private float score;
	
	
	/// <summary>
	/// Keyed by part; GetLevel needs the part to be present, as a missing key makes the dictionary
	/// indexer throw.
	/// </summary>
	private Dictionary<CarAssembly,int> level_dic=new Dictionary<CarAssembly, int>();
	private Color current_skin_color=Color.black;
	private int skin_id=-1;
	private string license_name="Redline Crew";
	private HashSet<Color> owned_color_set=new HashSet<Color>();
	private HashSet<int> owned_decal_set=new HashSet<int>();
	
	
	public bool ContainsColor(Color color)
	{
		return owned_color_set.Contains(color);
	}
	
	public bool ContainsDecal(int id)
	{
		return owned_decal_set.Contains(id);
	}
	
	/// <summary>
	/// Duplicates are skipped; no event is raised and the score is untouched.
	/// </summary>
	public void AddColorToOwned(Color c)
	{
		if(!ContainsColor(c))
		{
			owned_color_set.Add(c);
		}
	}
	
	public void AddDecalToOwned(int index)
	{
		if(!ContainsDecal(index))
		{
			owned_decal_set.Add(index);
		}
	}
	
	
	/// <summary>
	/// Replaces all levels, entry i becoming part (CarAssembly)i. It fires no level event and does
	/// not recompute the score, so car_score reflects the new levels only after a later
	/// CalculateScore.
	/// </summary>
	public void InitilizeLevels(List<byte> levels)
	{
		level_dic.Clear();
		for(int i=0;i<levels.Count;i++)
		{
			level_dic.Add((CarAssembly)i,levels[i]);
		}
		
	}
	
	/// <summary>
	/// Fills slot i from part (CarAssembly)i for as many slots as the dictionary has entries, so it
	/// relies on the keys being exactly 0 up to Count-1.
	/// </summary>
	public int[] GetLevelArray()
	{
		int[] levels=new int[level_dic.Count];
		for(int i=0;i<levels.Length;i++)
		{
			levels[i]=GetLevel((CarAssembly)i);
		}
		return levels;
	}
	
	public int GetLevel(CarAssembly assembly)
	{
		
		return level_dic[assembly];
	}
	
	/// <summary>
	/// The only path that raises delegateOnAssemblyLevelUpdate; the indexer adds the key if it is
	/// absent.
	/// </summary>
	private void SetLevel(CarAssembly key,int value)
	{
		level_dic[key]=value;
		if(delegateOnAssemblyLevelUpdate!=null)
		{
			delegateOnAssemblyLevelUpdate(key,value);
		}
	}
	
	/// <summary>
	/// Raises the level event but neither recomputes the score nor sets a value for the new level.
	/// </summary>
	public void IncreaseLevel(CarAssembly assembly)
	{
		SetLevel(assembly,GetLevel(assembly)+1);
		
		
	}
	
	/// <summary>
	/// True only at exactly level 5.
	/// </summary>
	public bool isReachedMax(CarAssembly assembly)
	{
		return GetLevel(assembly)==5;
	}


	/// <summary>
	/// Looks the definition up by hardware_id on every access rather than returning car_data; the
	/// display, random and shift-point code below all goes through it.
	/// </summary>
	public CarDataObject car_battle_data
	{
		get
		{
			return GameConfig.FindCarByID(hardware_id);
		}
	}
	
	public int site
	{
		get
		{
			return car_battle_data.defaultDecal;
		}

	}
	
	/// <summary>
	/// Returns false in every case.
	/// </summary>
	public bool powerful
	{
		get
		{
			return false;
		}
	}
	
	public int car_id
	{
		get
		{
			return car_battle_data.carId;
		}
	}
	
	//get rand add t,calculate while set level
	//level:the lv you want to generate
	//current_level:current lv.if the same with level,the add t could not change
	public float RandomAddNextLevel(CarAssembly assembly,int level,int current_level=0)
	{
		// Result is the value already stored for that level plus a random delta from the car
		// definition, with current_level passed through; nitro, tires and body yield 0.
		switch(assembly)
		{
		case CarAssembly.Engine:
			float engineT_delta=car_battle_data.RandomEngineDeltaT(level,current_level);
			return GetEngineTAdd(level)+engineT_delta;
		case CarAssembly.Turbo:
			float turboT_delta=car_battle_data.RandomTurboDeltaT(level,current_level);
			return GetTurboTAdd(level)+turboT_delta;
		case CarAssembly.Intake:
			float intakeT_delta=car_battle_data.RandomIntakeDeltaT(level,current_level);
			return GetIntakeTAdd(level)+intakeT_delta;
		case CarAssembly.GearBox:
			float gearT_delta=car_battle_data.RandomGearDeltaTime(level,current_level);
			return GetGearAdd(level)+gearT_delta;
		}
		return 0;
	}
	
	
	public float RandomValueAddNextLevel(CarAssembly assembly,int current_level=0)
	{
		// Uses the part's present level as the target level.
		int lv=GetLevel(assembly);
		return RandomAddNextLevel(assembly,lv,current_level);
	}
	
	/// <summary>
	/// Gears past the end of the computed array fall back to the car's single shirt_point. The
	/// array is filled by CalculateScore, so that must have run first.
	/// </summary>
	public int GetBestShiftPointByGear(int gear)
	{
		if(gear>best_shirt_point_array.Length-1)
		{
			return car_battle_data.shirt_point;
		}
		return best_shirt_point_array[gear];
	}
	
	int[] best_shirt_point_array;
	/// <summary>
	/// CarCalculateUtil reads this profile and returns both the score and the per-gear shift
	/// points. The event fires after the field is set, so handlers reading car_score see the new
	/// value.
	/// </summary>
	public float CalculateScore()
	{
		score=CarCalculateUtil.CalculateScore(this,out best_shirt_point_array);
		if(delegateOnScoreUpdate!=null)
		{
			delegateOnScoreUpdate(score);
		}
		return score;
	}
	
	public float car_score
	{
		get
		{
			return score;
		}
	}
	
	public float CalculateBootSpeed()
	{
		// Quadratic in the score: 0.36 at scores 0 and 100, a low of 0.358 at 50, and 0.52 at 500.
		return 0.0000008f*car_score*car_score-0.00008f*car_score+0.36f;
	}
	
	//add set value, not add lv	
	public void SetAssemblyValueAdd(CarAssembly assemly,float present_value,bool calculateScore=true)
	{
		// Writes the value for the part's present level.
		int level=GetLevel(assemly);
		SetAssemblyValueAdd(assemly,level, present_value,calculateScore);
	}
	
	//lv:the lv you want to obtain.
	public void SetAssemblyValueAdd(CarAssembly assembly,int level,float present_value,bool toCalculateScore=true)
	{
		// Level 0 or less stores nothing and skips the recalculation. Otherwise level n writes
		// slot n-1, so level 5 writes index 4.
		if(level<=0)
		{
			return;
		}
		level--;
		switch(assembly)
		{
		case CarAssembly.Engine:
			engineT_list[level]=present_value;
			break;
		case CarAssembly.Turbo:
			turboT_list[level]=present_value;
			break;
		case CarAssembly.Intake:
			intakeT_list[level]=present_value;
			break;
		case CarAssembly.GearBox:
			gear_change_list[level]=present_value;
			break;
		}
		
		// Nitro, tires and body store nothing but still trigger the recalculation.
		if(toCalculateScore)
			CalculateScore();
	}
	
	
	public string car_name
	{
		get
		{
			return car_battle_data.ShortNameString;
		}
	}
	
	/// <summary>
	/// Each getter from here maps level 0 to 0 and level n to entry n-1 of a table. The three body
	/// and tyre ones read fixed tables on the car definition; the gear and torque ones read this
	/// profile's value arrays.
	/// </summary>
	public int GetBodyWeightAdd(int level)
	{
		if(level==0)
		{
			return 0;
		}
		return car_battle_data.body_weight_add_array[level-1];
	}
	
	public int GetTiresGripAdd(int level)
	{
		if(level==0)
		{
			return 0;
		}
		return car_battle_data.tires_grip_array[level-1];
	}
	
	public int GetBodyGripAdd(int level)
	{
		if(level==0)
		{
			return 0;
		}
		return car_battle_data.body_grip_array[level-1];
	}
	
	public float GetGearAdd(int level)
	{
		if(level==0)
		{
			return 0;
		}
		return gear_change_list[level-1];
	}

	public float GetEngineTAdd(int engine_lv)
	{
		if(engine_lv==0)
		{
			return 0;
		}
		return engineT_list[engine_lv-1];
	}
	
	public float GetTurboTAdd(int turbo_lv)
	{
		if(turbo_lv==0)
		{
			return 0;
		}
		return turboT_list[turbo_lv-1];
	}
	
	public float GetIntakeTAdd(int intake_lv)
	{
		if(intake_lv==0)
		{
			return 0;
		}
		return intakeT_list[intake_lv-1];
	}
	

	//return the gear change display number
	public float GetGearTimeAdd(int gearbox_lv)
	{
		// Returns the same slot as GetGearAdd.
		if(gearbox_lv==0)
		{
			return 0;
		}
		return gear_change_list[gearbox_lv-1];
	}
	
	public int engine_lv
	{
		get
		{
			return GetLevel(CarAssembly.Engine);
		}
	}
	
	public int body_lv
	{
		get
		{
			return GetLevel(CarAssembly.Body);
		}
	}
	
	public int turbo_lv
	{
		get
		{
			return GetLevel(CarAssembly.Turbo);
		}
	}
	
	public int intake_lv
	{
		get
		{
			return GetLevel(CarAssembly.Intake);
		}
	}
	
	public int tires_lv
	{
		get
		{
			return GetLevel(CarAssembly.Tires);
		}
	}
	
	public int nitro_lv
	{
		get
		{
			return GetLevel(CarAssembly.Nitro);
		}
	}
	
	public int gearbox_lv
	{
		get
		{
			return GetLevel(CarAssembly.GearBox);
		}
	}
	
	public float total_engineT_add{get{return GetEngineTAdd(engine_lv);}}
	public float total_turboT_add{get{return GetTurboTAdd(turbo_lv);}}
	public float total_intakeT_add{get{return GetIntakeTAdd(intake_lv);}}
	
	/// <summary>
	/// Sum of the three torque parts at their current levels; PowerBonus scales it into power.
	/// </summary>
	public float total_assembly_t_add
	{
		get
		{
			return total_engineT_add+total_turboT_add+total_intakeT_add;
		}
	}
	
	/// <summary>
	/// The body level drives both the weight saving here and the extra grip in total_brake, read
	/// from two separate tables.
	/// </summary>
	public float weight_assembly_t_add
	{
		get
		{
			return GetBodyWeightAdd(level_dic[CarAssembly.Body]);
		}
	}
	
	public float total_grip
	{
		get
		{
			return GetTiresGripAdd(level_dic[CarAssembly.Tires]);
		}
	}
	
	public float total_brake
	{
		get
		{
			return GetBodyGripAdd(level_dic[CarAssembly.Body]);
		}
	}
	
	public float total_gear_change{get{return GetGearAdd(gearbox_lv);}}
	
	/// <summary>
	/// Power after raising the engine to next_lv is base_power*(1 + (current total +
	/// delta)/power_multi), computed at both ends of the delta range. Base 200, multiplier 100,
	/// current total 10 and range (2, 5) give (224, 230). The turbo and intake versions differ only
	/// in which range they ask for.
	/// </summary>
	public Vector2 GetDisplayPowerRangeWithNextEngineLv(int next_lv)
	{
		Vector2 engine_range=car_battle_data.GetEngineDeltaTRange(engine_lv,next_lv);
		float current_t=GetEngineTAdd(engine_lv)+GetTurboTAdd(turbo_lv)+GetIntakeTAdd(intake_lv);
		
		float min=base_power+base_power*(current_t+engine_range.x)/power_multi;
		float max=base_power+base_power*(current_t+engine_range.y)/power_multi;
		return new Vector2(min,max);
	}
	
	public Vector2 GetDisplayPowerRangeWithNextTurboLv(int next_lv)
	{
		Vector2 engine_range=car_battle_data.GetTurboDeltaTRange(turbo_lv,next_lv);
		float current_t=GetEngineTAdd(engine_lv)+GetTurboTAdd(turbo_lv)+GetIntakeTAdd(intake_lv);
		
		float min=base_power+base_power*(current_t+engine_range.x)/power_multi;
		float max=base_power+base_power*(current_t+engine_range.y)/power_multi;
		return new Vector2(min,max);
	}
	
	public Vector2 GetDisplayPowerRangeWithNextIntakeLv(int next_lv)
	{
		Vector2 engine_range=car_battle_data.GetIntakeDeltaTRange(intake_lv,next_lv);
		float current_t=GetEngineTAdd(engine_lv)+GetTurboTAdd(turbo_lv)+GetIntakeTAdd(intake_lv);
		
		float min=base_power+base_power*(current_t+engine_range.x)/power_multi;
		float max=base_power+base_power*(current_t+engine_range.y)/power_multi;
		return new Vector2(min,max);
	}

	/// <summary>
	/// Shown gear time is default_gear_time minus the current saving minus the next saving, scaled
	/// by 1000 and truncated. Default 0.5, current 0.125 and range (0.125, 0.25) give (250, 125),
	/// so x holds the larger number.
	/// </summary>
	public Vector2 GetDisplayGearRangeWithNextLevel(int next_lv)
	{
		Vector2 range=car_battle_data.GetGearDeltaTimeRange(gearbox_lv,next_lv);
		float base_gear_time=car_battle_data.default_gear_time-GetGearAdd(gearbox_lv);
		
		return new Vector2((int)((base_gear_time-range.x)*1000),(int)((base_gear_time-range.y)*1000));
	}
	
	public int GetDisplayPower(int engine_lv,int turbo_lv,int intake_lv)
	{
		// Same rule as the range methods with no delta, then truncated: base 200, multiplier 100
		// and total 10 give 220. Any levels may be passed, not only the current ones.
		float current_t=GetEngineTAdd(engine_lv)+GetTurboTAdd(turbo_lv)+GetIntakeTAdd(intake_lv);
		
		return (int)(base_power*(power_multi+current_t)/power_multi);
	}
	
	/// <summary>
	/// Weight falls and grip rises with the chosen levels, both measured from the definition's base
	/// figures.
	/// </summary>
	public int GetDisplayWeight(int body_lv)
	{
		return (int)car_battle_data.weight-GetBodyWeightAdd(body_lv);
	}
	
	public int GetDisplayGrip(int body_lv,int tires_lv)
	{
		return car_battle_data.handling+GetBodyGripAdd(body_lv)+GetTiresGripAdd(tires_lv);
	}
	
	public int GetDisplayGear(int gear_lv)
	{
		return (int)((car_battle_data.default_gear_time-GetGearAdd(gear_lv))*1000);
	}
	
	/// <summary>
	/// Preview helpers: the named part takes lv and the others keep their current levels. A part
	/// that does not affect this stat returns the current display value.
	/// </summary>
	public int GetDisplayPower(CarAssembly assembly,int lv)
	{
		switch(assembly)
		{
		case CarAssembly.Engine:
			return GetDisplayPower(lv,turbo_lv,intake_lv);
		case CarAssembly.Turbo:
			return GetDisplayPower(engine_lv,lv,intake_lv);
		case CarAssembly.Intake:
			return GetDisplayPower(engine_lv,turbo_lv,lv);
		}
		return displayPower;
	}
	
	public int GetDisplayWeight(CarAssembly assembly,int lv)
	{
		if(assembly==CarAssembly.Body)
		{
			return GetDisplayWeight(lv);
		}
		return displayWeight;
	}
	
	public int GetDisplayGrip(CarAssembly assembly,int lv)
	{
		switch (assembly)
		{
		case CarAssembly.Body:
			return GetDisplayGrip(lv,tires_lv);
		case CarAssembly.Tires:
			return GetDisplayGrip(body_lv,lv);
		}
		return displayGrip;
	}
	
	public int GetDisplayGear(CarAssembly assembly,int lv)
	{
		if(assembly==CarAssembly.GearBox)
		{
			return GetDisplayGear(lv);
		}
		return displayGear;
	}

	public int displayPower
	{
		get
		{
			return GetDisplayPower(engine_lv,turbo_lv,intake_lv);
		}
	}

	public int displayWeight
	{
		get
		{
			
			return GetDisplayWeight(GetLevel(CarAssembly.Body));
		}
	}
	
	public int displayGrip
	{
		get
		{
			return GetDisplayGrip(GetLevel(CarAssembly.Body),GetLevel(CarAssembly.Tires));
		}
	}
	
	public int displayGear
	{
		get
		{
			return GetDisplayGear(GetLevel(CarAssembly.GearBox));
		}
	}
	
	/// <summary>
	/// The name, decal and colour setters raise their events; the icon setter and the constructors'
	/// direct field writes do not.
	/// </summary>
	public string owner_name
	{
		get
		{
			return license_name;
		}
		set
		{
			license_name=value;
			if(delegateOnLicenseUpdate!=null)
				delegateOnLicenseUpdate(value);
		}
	}

	private int license_icon;
	/// <summary>
	/// Gets or sets the license icon.
	/// </summary>
	/// <value>The license icon.</value>
	public int icon
	{
		get
		{
			return license_icon;
		}
		set
		{
			license_icon=value;
		}
	}

	public int decal_id
	{
		get
		{
			return skin_id;
		}
		set
		{
			skin_id=value;
			if(delegateOnDecalUpdate!=null)
			{
				delegateOnDecalUpdate(value);
			}
		}
	}
	
	public Color skin_color
	{
		get
		{
			return current_skin_color;
		}
		set
		{
			current_skin_color=value;
			if(delegateOnColorUpdate!=null)
				delegateOnColorUpdate(value);
		}
	}


	/// <summary>
	/// Both figures are fixed at construction: max_t is power_multi and max_power is base_power,
	/// neither changing with levels.
	/// </summary>
	public float max_t
	{
		get
		{
			return power_multi;
		}
	}
	
	public float max_power
	{
		get
		{
			return base_power;
		}
	}
	
	public int max_power_t_level
	{
		get
		{
			return max_power_t_lv;
		}
	}
	
	public int max_engine_level
	{
		get
		{
			return max_engine_lv;
		}
	}

	/// <summary>
	/// Power the tuning adds over the stock max_power, by the same rule as the display power.
	/// </summary>
	public float PowerBonus
	{
		get
		{
			// Base 200, total add 10 and multiplier 100 give 20, the same gain displayPower shows
			// before truncation.
			return base_power*total_assembly_t_add/power_multi;
		}
	}

	/// <summary>
	/// Largest driving force the tyres hold, in newtons: grip 50 holds one g on the car's mass
	/// (pounds times 0.454).
	/// </summary>
	public float GripForce
	{
		get
		{
			// Grip 50 and 2000 lb: 50*0.02 is 1, 2000*0.454 is 908 kg, and times 9.81 that gives
			// about 8907 N.
			return displayGrip*0.02f*displayWeight*0.454f*9.81f;
		}
	}

	// Level of the player who drives this car, as the server sends it with an opponent.
	public int Level;

	// Figures a race of this car reports with its replay, and the board values of a challenge.
	public int version;
	public double dragToHookUpTime;
	public double launchTime;
	public double reactionTime;
	public int initLife;
	public float hp;

	/// <summary>
	/// Nitro seconds in the tank; a full tank is the nitro level's working time (0 without nitro).
	/// </summary>
	public float Refuel;
	public float FullRefuelVolume
	{
		get
		{
			// Nitro level n reads nitroWorkingTimeBonus[n-1], so level 2 reads index 1.
			return nitro_lv == 0 ? 0f : car_battle_data.nitroWorkingTimeBonus[nitro_lv - 1];
		}
	}
	
	//events
	public event System.Action<float> delegateOnScoreUpdate;
	/// <summary>
	/// Each event is raised synchronously by the setter or method above that owns it, and only when
	/// a handler is attached.
	/// </summary>
	public event System.Action<Color> delegateOnColorUpdate;
	public event System.Action<string> delegateOnLicenseUpdate;
	public event System.Action<CarAssembly,int> delegateOnAssemblyLevelUpdate;
	public event System.Action<int> delegateOnDecalUpdate;
	#endregion
}
