/*
 * Gathers fixed settings used across the game: build and service identifiers, prices and limits,
 * race distances, and colour tables for cars and interface gradients. Most entries are const, so
 * their values are compiled into each place that uses them. The static arrays and ints are
 * ordinary fields, built once when the class loads and open to reassignment at run time.
 */
using UnityEngine; 
using Lantevan.Jallabex.Protocol.Race;

/// <summary>
/// game constant.
/// </summary>
public static class GameConstant
{
	public const string playerTestURL = "http://test.example:7878/";
	public const string package = "com.lantevan.jallabex";
	public const string bundleID="com.lantevan.jallabex";
	public const string market="GooglePlay";
	public const string version = "1.0.5";
	public const int max_assembly_lv=7;
	public const string client_version = "1.0.5";
	public const string countly_server = "http://countly.example";
	public const string countly_key = "YOUR_COUNTLY_APP_KEY";
	public const string event_server = "http://event.example:8089";
	public const string event_package = "com.lantevan.jallabex";
	public const string sender_id="YOUR_GCM_SENDER_ID";
	public const string unity_msg = "com.lantevan.unityandroidsystem.UnityAndroidSystem";
	public const string email_to="feedback@mail.example ";
	
	public const string complete_tutorialevent = "complete_tutorial";
	
	public const int CarCorlorCount=6;
	public const int CarCorlorIndexOffset=1500;
	public const int CarCustomizeCredits=6500;
	
	public const int body_race_credits=50000;
	public const int default_avatar_gold=500;
	
	public const int carShowWheelCount = 7;
	public const int maxDecalCount = 5;
	
	public const int coverPixel = 256;
	public const float RoadPositionX_1=402.25f;
	/// <summary>
	/// RoadPositionX_2 is twice RoadPositionX_1, the same pair of lengths that GetRaceLength
	/// returns.
	/// </summary>
	public const float RoadPositionX_2 = 804.5f;

	public const string puppetMasterNamePrefix="avatar_";
	
	public static string GetAvatarImageName(int index)
	{
		// Joins the prefix and the index, so index 3 gives "avatar_3".
		return	puppetMasterNamePrefix+index;
	}
	
	public static float GetRaceLength(RacingLen len)
	{
		// A quarter mile gives 402.25 and a half mile 804.5; any other RacingLen value falls back
		// to the quarter-mile length.
		if (len==RacingLen.ForthMile)
			return 402.25f;
		else if (len == RacingLen.HalfMile)
			return 402.25f*2;
		else
			return 402.25f;
	}

	public static int auto_upgrade_id = 12;
	public static int auto_upgrade_color_id = 10;
	public static int default_skin_color_id=10;
	
	public static int default_license_icon_id = 8;
	/// <summary>
	/// Read once when the class first loads, so a later change of system language is not seen.
	/// </summary>
	public static SystemLanguage system_lang = Application.systemLanguage;
	
	public const float ComparisonValue=26.816666f;
	
	public const float DownPower=44.694443f;
	
	
	/// <summary>
	/// Six colours; car_color_map below reuses entries 1 to 5.
	/// </summary>
	public static Color[] car_skin_color_map=new Color[]{
		new Color(255f/255f,204f/255f,48f/255f,1f),
		//Green
		new Color(179/255f,227f/255f,49f/255f,1),
		new Color(81/255f,211/255f,84/255f,1),
		new Color(44/255f,188/255f,224/255f,1),
		//Purple
		new Color(203/255f,97/255f,234/255f,1),
		//Scarlet
		new Color(231/255f,70/255f,70/255f,1),

	};
	
	/// <summary>
	/// Static initializers run in declaration order, so this array must stay below
	/// car_skin_color_map or it would read a null array. Index 0 is white, which takes the place of
	/// the skin map's first colour.
	/// </summary>
	public static Color[] car_color_map=new Color[]{
		Color.white,
		car_skin_color_map[1],
		car_skin_color_map[2],
		car_skin_color_map[3],
		car_skin_color_map[4],
		car_skin_color_map[5],
		
	};
	
	public const float celsiusTempeture=3.6f;
	
	public const int emptyRaceUploadFlag=29;
	public const int fakeRaceUploadFlag=30;
	
	public const int slowest_lane = 1;
	
	/// <summary>
	/// 1 mile == 1.609 kilometre
	/// </summary>
	public const float mileToKm=1.609f;
	
	public const float kmToMeter=1.609f;
	
	//meter/second * 2.2374146 = Miles/hour
	public const float miPerHourConvertiMpKm=2.2374146f;
	
	
	
	/// <summary>
	/// Each of these arrays holds a pair of colours, read as index 0 and index 1.
	/// </summary>
	public static Color[] frameColors=new Color[]{new Color(0.93333334f,0.93333334f,0.93333334f),new Color(0.5019608f,0.6156863f,0.5254902f)};
	public static Color[] backColors=new Color[]{new Color(1f,0.85490197f,0.17254902f),new Color(0.972549f,0.6862745f,0.101960786f)};
	
	public static Color[] textureColors=new Color[]{new Color(0.85490197f,0.91764706f,0.9647059f),new Color(0.6392157f,0.75686276f,0.8509804f)};
	
	/// <summary>
	/// Tier colours T1 to T6, read with the 1-based tier minus one.
	/// </summary>
	public static Color[] TIER_COLOR=new Color[]{new Color(0.5803922f,0.7764706f,0.2f),new Color(0.1764706f,0.7372549f,0.8784314f),new Color(0.3529412f,0.4588235f,0.9098039f),new Color(0.7960784f,0.3803922f,0.9176471f),new Color(0.972549f,0.6862745f,0.1019608f),new Color(0.9058824f,0.2745098f,0.2745098f)};
	
	/// <summary>
	/// Top and bottom colours of an amount's gradient in each award currency.
	/// </summary>
	public static Color[] DOLLOR_COLOR=new Color[]{new Color(0.6f,0.9411765f,0.4f),new Color(0.2156863f,0.7058824f,0.1960784f)};
	public static Color[] GOLD_COLOR=new Color[]{new Color(1f,0.85490197f,0.17254902f),new Color(0.972549f,0.6862745f,0.101960786f)};
	public static Color[] GLORY_COLOR=new Color[]{new Color(0.8156863f,0.6392157f,1f),new Color(0.5607843f,0.3137255f,0.8862745f)};
	
	/// <summary>
	/// Blue gradient of a gold price on the purchase buttons.
	/// </summary>
	public static Color[] purchaseBlueColors=new Color[]{new Color(0.4f,0.8509804f,1f),new Color(0.1254902f,0.5490196f,0.9294118f)};
	public static Color[] DarkBlueGradientColor=new Color[]{new Color(0.1647059f,0.3529412f,0.6509804f),new Color(0.0666667f,0.2f,0.4509804f)};
	
	/// <summary>
	/// Text and outline colours of an IAP amount in each currency.
	/// </summary>
	public static Color[] IAPCoin_NormalColor_Gold=new Color[]{new Color(1f,0.85490197f,0.17254902f),new Color(0.4509804f,0.2745098f,0.0392157f)};
	public static Color[] IAPCoin_NormalColor_Cash=new Color[]{new Color(0.6f,0.9411765f,0.4f),new Color(0.0784314f,0.3137255f,0.0705882f)};
	
	/// <summary>
	/// Fuel units every player holds; units beyond it are the VIP bonus.
	/// </summary>
	public const int OIL_CAPACITY=10;
	public const int maxVipLevel=6;
	public const int maxPlayerNickNameLength=16;
	public const int CLUB_NAME_MAX_LIMIT=16;
	
	/// <summary>
	/// Where each car stands on the start line: Car's start and arrive places.
	/// </summary>
	public static Vector3 kCarStartedPos=new Vector3(Car.kCarStartPosZ,0,0);
	/// <summary>
	/// Built from Car's constants when this class first loads.
	/// </summary>
	public static Vector3 kCarArrivePos=new Vector3(Car.kCarArrivePosZ,0,0);
	
	public static int syscall_mini_map_opponent_avatar_size=6;
	public static Vector3 minikart_light_rotation=new Vector3(1.83f,0,0);
	public static Vector3 minikart_nitro_rotation=new Vector3(-1.57f,0,0);

}
