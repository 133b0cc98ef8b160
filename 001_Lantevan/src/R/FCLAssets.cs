/*
 * Groups string keys into nine static classes in namespace R; nothing here is computed, each field
 * being a public static string initialised from a literal. Most literals repeat the field name,
 * but the avatar keys and one logo key do not, so callers must use the field or its exact value
 * rather than a string built from the field's name. Within every class the fields run in ordinal
 * (byte-wise) order of their values, which puts uppercase letters before lowercase ones and '_'
 * after capitals but before lowercase letters.
 */
namespace R
{
	/// <summary>
	/// Thirty keys, "avatar_0" through "avatar_29", each value used once. Six fields are named
	/// after their number (avatar_0 to avatar_5); the other twenty-four carry a word name while
	/// their values still end in a number, for example avatar_Zodiac holds "avatar_9" and
	/// avatar_Solider holds "avatar_29".
	/// </summary>
	public static class Avatars_Regions
	{
		/// <summary>
		/// Like every field in this namespace this is static but neither const nor readonly, so
		/// callers read it at run time and any assignment to it changes the key for every later
		/// reader.
		/// </summary>
		public static string avatar_0 = "avatar_0";
		public static string avatar_1 = "avatar_1";
		public static string avatar_DyingLight = "avatar_10";
		/// <summary>
		/// The digit in the value is not the field's position: avatar_Exotic is the fourth field
		/// yet holds "avatar_11", because in ordinal order "avatar_10" to "avatar_19" fall between
		/// "avatar_1" and "avatar_2".
		/// </summary>
		public static string avatar_Exotic = "avatar_11";
		public static string avatar_F1 = "avatar_12";
		public static string avatar_Girl = "avatar_13";
		public static string avatar_GreekHoplite = "avatar_14";
		public static string avatar_HardCore = "avatar_15";
		public static string avatar_KitKat = "avatar_16";
		public static string avatar_LOWPOLY = "avatar_17";
		public static string avatar_Mini = "avatar_18";
		public static string avatar_NamespaceMover = "avatar_19";
		/// <summary>
		/// The numeric run resumes here: "avatar_2" sorts after "avatar_19" since the character '2'
		/// follows '1', and the same happens again with "avatar_3" after "avatar_29".
		/// </summary>
		public static string avatar_2 = "avatar_2";
		public static string avatar_NinJa = "avatar_20";
		public static string avatar_NYC = "avatar_21";
		public static string avatar_Power = "avatar_22";
		public static string avatar_QueenJelly = "avatar_23";
		public static string avatar_RabbitSummoner = "avatar_24";
		public static string avatar_RockStar = "avatar_25";
		public static string avatar_Roman = "avatar_26";
		public static string avatar_Romance = "avatar_27";
		public static string avatar_SkyBlue = "avatar_28";
		public static string avatar_Solider = "avatar_29";
		public static string avatar_3 = "avatar_3";
		public static string avatar_4 = "avatar_4";
		public static string avatar_5 = "avatar_5";
		public static string avatar_Sport = "avatar_6";
		/// <summary>
		/// The 2 in this field's name has no link to its value "avatar_7"; only the string value
		/// identifies the key.
		/// </summary>
		public static string avatar_Sport2 = "avatar_7";
		public static string avatar_StormTrooper = "avatar_8";
		public static string avatar_Zodiac = "avatar_9";
	}
	
	/// <summary>
	/// Nine keys whose values equal their field names. boothPurchased sorts before booth_l_arrow
	/// because 'P' (0x50) comes before '_' (0x5F).
	/// </summary>
	public static class Booth_Regions
	{
		/// <summary>
		/// boothLock and boothLockBar are separate keys; the shorter one sorts first because it is
		/// a prefix of the longer.
		/// </summary>
		public static string boothLock = "boothLock";
		public static string boothLockBar = "boothLockBar";
		public static string boothPurchased = "boothPurchased";
		public static string booth_l_arrow = "booth_l_arrow";
		public static string booth_softkey = "booth_softkey";
		public static string booth_softkey_highlight = "booth_softkey_highlight";
		public static string booth_softkey_selected = "booth_softkey_selected";
		public static string booth_tab1 = "booth_tab1";
		public static string booth_tab2 = "booth_tab2";
	}
	
	/// <summary>
	/// Seven keys forming an unbroken run from "clubLogo_0" to "clubLogo_6", each value equal to
	/// its field name.
	/// </summary>
	public static class ClubLogo_Regions
	{
		public static string clubLogo_0 = "clubLogo_0";
		public static string clubLogo_1 = "clubLogo_1";
		public static string clubLogo_2 = "clubLogo_2";
		public static string clubLogo_3 = "clubLogo_3";
		public static string clubLogo_4 = "clubLogo_4";
		public static string clubLogo_5 = "clubLogo_5";
		public static string clubLogo_6 = "clubLogo_6";
	}
	
	/// <summary>
	/// Twenty-one keys, values equal to field names. Ten start with icon and come as a normal key
	/// followed by its pressed key; replayBtn is paired with replayBtnClick instead.
	/// </summary>
	public static class Elimination_Regions
	{
		public static string blackBar = "blackBar";
		public static string downArrow = "downArrow";
		public static string emptyPlayerBG = "emptyPlayerBG";
		public static string iconAward = "iconAward";
		public static string iconAwardPressed = "iconAwardPressed";
		public static string iconCustom = "iconCustom";
		/// <summary>
		/// The pressed key for iconCustom is spelled iconCustomizePressed, so appending "Pressed"
		/// to iconCustom names no key in this class.
		/// </summary>
		public static string iconCustomizePressed = "iconCustomizePressed";
		public static string iconExit = "iconExit";
		public static string iconExitPressed = "iconExitPressed";
		public static string iconStart = "iconStart";
		public static string iconStartPressed = "iconStartPressed";
		public static string iconTools = "iconTools";
		public static string iconToolsPressed = "iconToolsPressed";
		public static string iconUpgrade = "iconUpgrade";
		public static string iconUpgradePressed = "iconUpgradePressed";
		/// <summary>
		/// The three lightBar keys differ only in the colour word and have no pressed variants.
		/// </summary>
		public static string lightBarBlue = "lightBarBlue";
		public static string lightBarWhite = "lightBarWhite";
		public static string lightBarYellow = "lightBarYellow";
		public static string replayBtn = "replayBtn";
		public static string replayBtnClick = "replayBtnClick";
		public static string upArrow = "upArrow";
	}
	
	/// <summary>
	/// Fourteen keys, values equal to names. Keys with avatar_ and garage_ prefixes live here
	/// rather than in Avatars_Regions or Garage_Regions, so a key's prefix doesn't tell which class
	/// holds it.
	/// </summary>
	public static class FirstMenu_Regions
	{
		public static string avatar_edit = "avatar_edit";
		public static string firstMenuSmallBtn = "firstMenuSmallBtn";
		public static string firstMenuSmallBtnPress = "firstMenuSmallBtnPress";
		public static string garage_window = "garage_window";
		public static string menu_icon_challenge = "menu_icon_challenge";
		public static string menu_icon_club = "menu_icon_club";
		public static string menu_icon_online = "menu_icon_online";
		public static string menu_icon_training = "menu_icon_training";
		/// <summary>
		/// profile_icon_Friends precedes profile_icon_cup because ordinal comparison ranks 'F'
		/// (0x46) below 'c' (0x63).
		/// </summary>
		public static string profile_icon_Friends = "profile_icon_Friends";
		public static string profile_icon_cup = "profile_icon_cup";
		public static string profile_icon_message = "profile_icon_message";
		public static string profile_icon_rank = "profile_icon_rank";
		public static string profile_window = "profile_window";
		public static string txt_garage = "txt_garage";
	}
	
	/// <summary>
	/// Seventy-two keys, each value equal to its field name. Pressed variants end in Press for
	/// camel-case keys and _press for underscore keys, as garageClubPress and garage_body_press
	/// show.
	/// </summary>
	public static class Garage_Regions
	{
		public static string color_label = "color_label";
		public static string decalBonusPanel = "decalBonusPanel";
		public static string designColorPanel = "designColorPanel";
		public static string designColorSelectedFrame = "designColorSelectedFrame";
		public static string designDecalDividingLine = "designDecalDividingLine";
		public static string designDecalPanel = "designDecalPanel";
		public static string designDecalSelectedFrame = "designDecalSelectedFrame";
		public static string designItemBG = "designItemBG";
		public static string designItemBG_2x = "designItemBG_2x";
		/// <summary>
		/// designListOK and designListPress share a prefix, but there is no plain designList key;
		/// they are two standalone values.
		/// </summary>
		public static string designListOK = "designListOK";
		public static string designListPress = "designListPress";
		public static string designPurchased = "designPurchased";
		public static string design_cart = "design_cart";
		public static string design_delete = "design_delete";
		public static string design_equiped = "design_equiped";
		public static string design_free = "design_free";
		public static string design_order_list = "design_order_list";
		public static string entryButton = "entryButton";
		public static string entryIconChallenge = "entryIconChallenge";
		public static string entryIconMission = "entryIconMission";
		public static string entryIconRank = "entryIconRank";
		public static string garageAssemblyDescriptionBG = "garageAssemblyDescriptionBG";
		public static string garageBrandBox = "garageBrandBox";
		public static string garageClub = "garageClub";
		public static string garageClubPress = "garageClubPress";
		public static string garageDeliver = "garageDeliver";
		public static string garageDeliverPress = "garageDeliverPress";
		public static string garageFriend = "garageFriend";
		public static string garageFriendPress = "garageFriendPress";
		/// <summary>
		/// garageMyCar and garage_mycar, together with their press forms, are four distinct
		/// strings; a case-sensitive lookup treats them as unrelated keys.
		/// </summary>
		public static string garageMyCar = "garageMyCar";
		public static string garageMyCarPress = "garageMyCarPress";
		public static string garageRefit = "garageRefit";
		public static string garageRefitPress = "garageRefitPress";
		public static string garageStageBox = "garageStageBox";
		public static string garageStageStar = "garageStageStar";
		public static string garageToRace = "garageToRace";
		public static string garageUpgrade = "garageUpgrade";
		public static string garageUpgradePress = "garageUpgradePress";
		public static string garage_body = "garage_body";
		public static string garage_body_press = "garage_body_press";
		public static string garage_btn2 = "garage_btn2";
		public static string garage_btn2_press = "garage_btn2_press";
		public static string garage_desgign_decal = "garage_desgign_decal";
		public static string garage_design_color = "garage_design_color";
		public static string garage_design_color_press = "garage_design_color_press";
		public static string garage_design_license = "garage_design_license";
		public static string garage_engine = "garage_engine";
		public static string garage_engine_press = "garage_engine_press";
		public static string garage_exhaust = "garage_exhaust";
		public static string garage_exhaust_press = "garage_exhaust_press";
		public static string garage_gearbox = "garage_gearbox";
		public static string garage_gearbox_press = "garage_gearbox_press";
		public static string garage_intake = "garage_intake";
		public static string garage_intake_press = "garage_intake_press";
		public static string garage_mycar = "garage_mycar";
		public static string garage_mycar_press = "garage_mycar_press";
		public static string garage_nitrous = "garage_nitrous";
		public static string garage_nitrous_press = "garage_nitrous_press";
		public static string garage_tire = "garage_tire";
		public static string garage_tire_press = "garage_tire_press";
		public static string garage_turbo = "garage_turbo";
		public static string garage_turbo_press = "garage_turbo_press";
		public static string iconAddFriend = "iconAddFriend";
		public static string iconAppreciateBig = "iconAppreciateBig";
		public static string iconAppreciateSmall = "iconAppreciateSmall";
		public static string masterToolsBtn = "masterToolsBtn";
		public static string newgaragepremiumdown = "newgaragepremiumdown";
		public static string newgaragepremiumup = "newgaragepremiumup";
		public static string saleSymbol = "saleSymbol";
		public static string ui_Decal_None = "ui_Decal_None";
		public static string ui_license = "ui_license";
		public static string userProfileBG = "userProfileBG";
	}
	
	/// <summary>
	/// Twenty-three keys. Every value but one equals its field name; a C# identifier can't hold a
	/// space, so that one key needs a field name with an underscore. All-uppercase values sort
	/// ahead of mixed-case values that share their first letter, since uppercase letters have lower
	/// codes.
	/// </summary>
	public static class Logo_Regions
	{
		public static string BMW = "BMW";
		public static string Cadillac = "Cadillac";
		public static string Chevrolet = "Chevrolet";
		public static string Corvette_1973 = "Corvette_1973";
		public static string Corvette_2013 = "Corvette_2013";
		public static string Fiat = "Fiat";
		public static string Ford = "Ford";
		public static string Hennessey = "Hennessey";
		public static string Honda = "Honda";
		public static string Koenigsegg = "Koenigsegg";
		/// <summary>
		/// The value has a space where the field name has an underscore, so a key built from the
		/// field's name would match nothing here.
		/// </summary>
		public static string Land_Rover = "Land Rover";
		public static string Lotus = "Lotus";
		public static string MINI = "MINI";
		public static string Mazda = "Mazda";
		public static string Nissan = "Nissan";
		public static string Pagani = "Pagani";
		public static string Renault = "Renault";
		public static string SSC = "SSC";
		public static string Saleen = "Saleen";
		public static string Shelby = "Shelby";
		public static string Subaru = "Subaru";
		public static string Viper = "Viper";
		public static string Volkswagen = "Volkswagen";
	}
	
	/// <summary>
	/// Forty-seven keys, values equal to field names. The gear keys form a run of ten single
	/// digits, gear_0 to gear_9, followed by gear_empty, which sorts last because 'e' (0x65) is
	/// above every digit.
	/// </summary>
	public static class Racing_Regions
	{
		public static string accelerator = "accelerator";
		public static string carInfoBoard = "carInfoBoard";
		public static string dashBoard = "dashBoard";
		public static string dashBoardMask = "dashBoardMask";
		public static string dashButtonLeft = "dashButtonLeft";
		public static string dashButtonRight = "dashButtonRight";
		public static string flagRace = "flagRace";
		public static string flagReplay = "flagReplay";
		public static string gear_0 = "gear_0";
		public static string gear_1 = "gear_1";
		public static string gear_2 = "gear_2";
		public static string gear_3 = "gear_3";
		public static string gear_4 = "gear_4";
		public static string gear_5 = "gear_5";
		public static string gear_6 = "gear_6";
		public static string gear_7 = "gear_7";
		public static string gear_8 = "gear_8";
		public static string gear_9 = "gear_9";
		public static string gear_empty = "gear_empty";
		public static string graduationBig = "graduationBig";
		public static string graduationHighLight = "graduationHighLight";
		public static string graduationHightLightRed = "graduationHightLightRed";
		public static string graduationLightBig = "graduationLightBig";
		public static string graduationLightSmall = "graduationLightSmall";
		public static string graduationSmall = "graduationSmall";
		/// <summary>
		/// iconNitroBlue and iconSlipBlue live here, while other icon-prefixed keys sit in
		/// Elimination_Regions and Garage_Regions; check which class holds a key rather than
		/// inferring it from the prefix.
		/// </summary>
		public static string iconNitroBlue = "iconNitroBlue";
		public static string iconSlipBlue = "iconSlipBlue";
		public static string performanceBad = "performanceBad";
		public static string performanceGood = "performanceGood";
		public static string performanceGreat = "performanceGreat";
		public static string performancePerfect = "performancePerfect";
		public static string racingLengthBar = "racingLengthBar";
		public static string racingTopBar = "racingTopBar";
		public static string speedCenterLight = "speedCenterLight";
		/// <summary>
		/// startCountGo comes before startCount_1, _2 and _3 because 'G' (0x47) is below '_'
		/// (0x5F), so these keys are not listed in countdown order.
		/// </summary>
		public static string startCountGo = "startCountGo";
		public static string startCount_1 = "startCount_1";
		public static string startCount_2 = "startCount_2";
		public static string startCount_3 = "startCount_3";
		public static string tachometer = "tachometer";
		public static string tipBluePoint = "tipBluePoint";
		public static string tipGreenPoint = "tipGreenPoint";
		public static string tipRedPoint = "tipRedPoint";
		public static string toolsIconEcpu = "toolsIconEcpu";
		public static string toolsIconFuel = "toolsIconFuel";
		public static string toolsIconNitroCount = "toolsIconNitroCount";
		public static string toolsIconNitroTime = "toolsIconNitroTime";
		public static string toolsIconWheel = "toolsIconWheel";
	}
	
	/// <summary>
	/// The largest set, 116 keys, each value equal to its field name. NPCGirl heads the list only
	/// because its capital N sorts before every lowercase letter.
	/// </summary>
	public static class UICommons_Regions
	{
		public static string NPCGirl = "NPCGirl";
		public static string arrowDown = "arrowDown";
		public static string arrowUp = "arrowUp";
		public static string attributeWindow = "attributeWindow";
		public static string avatarBoarder = "avatarBoarder";
		public static string barMovingLight = "barMovingLight";
		public static string carFrame = "carFrame";
		public static string carFrameSelected = "carFrameSelected";
		public static string carMedalA = "carMedalA";
		public static string carMedalBoarderA = "carMedalBoarderA";
		public static string carMedalNotchA = "carMedalNotchA";
		public static string carShadow = "carShadow";
		public static string check = "check";
		public static string clubNumber1 = "clubNumber1";
		public static string clubNumber2 = "clubNumber2";
		public static string clubNumber3 = "clubNumber3";
		public static string clubRankDown = "clubRankDown";
		public static string clubRankEqual = "clubRankEqual";
		public static string clubRankNumberBG = "clubRankNumberBG";
		public static string clubRankUp = "clubRankUp";
		/// <summary>
		/// commonBlueButton3 and commonButtonBlue3 swap two words and are separate keys, each with
		/// its own Press variant, so the field names must be copied exactly.
		/// </summary>
		public static string commonBlueButton3 = "commonBlueButton3";
		public static string commonBlueButton3Press = "commonBlueButton3Press";
		public static string commonButtonBlue2 = "commonButtonBlue2";
		public static string commonButtonBlue2Disable = "commonButtonBlue2Disable";
		public static string commonButtonBlue2Press = "commonButtonBlue2Press";
		public static string commonButtonBlue3 = "commonButtonBlue3";
		public static string commonButtonBlue3Press = "commonButtonBlue3Press";
		public static string commonButtonBlue4 = "commonButtonBlue4";
		public static string commonButtonBlue4Press = "commonButtonBlue4Press";
		public static string commonButtonBlue5 = "commonButtonBlue5";
		public static string commonButtonBlue5Press = "commonButtonBlue5Press";
		public static string commonButtonBlueNormal = "commonButtonBlueNormal";
		public static string commonButtonBluePressed = "commonButtonBluePressed";
		public static string commonButtonGreen2 = "commonButtonGreen2";
		public static string commonButtonGreen2Disable = "commonButtonGreen2Disable";
		public static string commonButtonGreen2Press = "commonButtonGreen2Press";
		public static string commonButtonGreen3 = "commonButtonGreen3";
		public static string commonButtonGreen3Press = "commonButtonGreen3Press";
		public static string commonButtonGreen4 = "commonButtonGreen4";
		public static string commonButtonGreen4Press = "commonButtonGreen4Press";
		public static string commonButtonPanel = "commonButtonPanel";
		/// <summary>
		/// commonRedButtonPress follows commonRedButton2Press because '2' (0x32) is below 'P'
		/// (0x50), so a key and its pressed form need not be adjacent.
		/// </summary>
		public static string commonRedButton = "commonRedButton";
		public static string commonRedButton2 = "commonRedButton2";
		public static string commonRedButton2Press = "commonRedButton2Press";
		public static string commonRedButtonPress = "commonRedButtonPress";
		public static string commonVipButton = "commonVipButton";
		public static string commonVipButtonPressed = "commonVipButtonPressed";
		public static string deliverButton = "deliverButton";
		public static string deliverButtonPress = "deliverButtonPress";
		public static string dialogCloseButton = "dialogCloseButton";
		public static string dialogCloseButtonPressed = "dialogCloseButtonPressed";
		public static string facebookShareIcon = "facebookShareIcon";
		public static string facebookShareIconPressed = "facebookShareIconPressed";
		/// <summary>
		/// glory0 to glory5 and gloryLevel_0 to gloryLevel_4 are two separate runs of six and five
		/// keys; gloryLevel_ follows glory5 since 'L' (0x4C) is above '5' (0x35).
		/// </summary>
		public static string glory0 = "glory0";
		public static string glory1 = "glory1";
		public static string glory2 = "glory2";
		public static string glory3 = "glory3";
		public static string glory4 = "glory4";
		public static string glory5 = "glory5";
		public static string gloryLevel_0 = "gloryLevel_0";
		public static string gloryLevel_1 = "gloryLevel_1";
		public static string gloryLevel_2 = "gloryLevel_2";
		public static string gloryLevel_3 = "gloryLevel_3";
		public static string gloryLevel_4 = "gloryLevel_4";
		public static string googleplusIcon = "googleplusIcon";
		public static string iconFuel = "iconFuel";
		public static string icon_dollor = "icon_dollor";
		public static string icon_gold = "icon_gold";
		public static string loserRedLight = "loserRedLight";
		public static string nameBar = "nameBar";
		public static string networkingCircle = "networkingCircle";
		/// <summary>
		/// newGarageUpgradeUIButton0 and newgaragereverseuibutton0 differ in letter case as well as
		/// wording; the capitalised pair sorts first because 'G' (0x47) is below 'g' (0x67).
		/// </summary>
		public static string newGarageUpgradeUIButton0 = "newGarageUpgradeUIButton0";
		public static string newGarageUpgradeUIButton1 = "newGarageUpgradeUIButton1";
		public static string newgaragereverseuibutton0 = "newgaragereverseuibutton0";
		public static string newgaragereverseuibutton1 = "newgaragereverseuibutton1";
		public static string oilIcon = "oilIcon";
		public static string oilPointBar = "oilPointBar";
		public static string oilPointEmpty = "oilPointEmpty";
		public static string oilPointFill = "oilPointFill";
		public static string redCircle = "redCircle";
		public static string redMark = "redMark";
		public static string red_tip = "red_tip";
		public static string saleIcon_0 = "saleIcon_0";
		public static string settingButton = "settingButton";
		public static string settingButtonPress = "settingButtonPress";
		public static string shopButton = "shopButton";
		public static string shopButtonPressed = "shopButtonPressed";
		public static string shopIcon = "shopIcon";
		/// <summary>
		/// softKey and softkey2 differ in letter case, so a case-sensitive lookup must match each
		/// spelling exactly; the softKey pair sorts before the softkey2 pair.
		/// </summary>
		public static string softKey = "softKey";
		public static string softKeyPress = "softKeyPress";
		public static string softkey2 = "softkey2";
		public static string softkey2Press = "softkey2Press";
		public static string tierPanelLeft = "tierPanelLeft";
		public static string tierPanelRight = "tierPanelRight";
		public static string timeBoarder = "timeBoarder";
		public static string topBarBackground = "topBarBackground";
		public static string topBarTLevel = "topBarTLevel";
		public static string topBarTScore = "topBarTScore";
		/// <summary>
		/// The topNotification keys give Yes, No and Reply a Press variant each, while
		/// topNotificationBG and the three Icon keys have none.
		/// </summary>
		public static string topNotificationBG = "topNotificationBG";
		public static string topNotificationIconChallenge = "topNotificationIconChallenge";
		public static string topNotificationIconChat = "topNotificationIconChat";
		public static string topNotificationIconFriend = "topNotificationIconFriend";
		public static string topNotificationNo = "topNotificationNo";
		public static string topNotificationNoPress = "topNotificationNoPress";
		public static string topNotificationReply = "topNotificationReply";
		public static string topNotificationReplyPress = "topNotificationReplyPress";
		public static string topNotificationYes = "topNotificationYes";
		public static string topNotificationYesPress = "topNotificationYesPress";
		/// <summary>
		/// topXpBarFront precedes top_back, and top_back_press precedes topbarDivideLight, because
		/// '_' (0x5F) lies between the uppercase and lowercase letters.
		/// </summary>
		public static string topXpBarFront = "topXpBarFront";
		public static string top_back = "top_back";
		public static string top_back_press = "top_back_press";
		public static string topbarDivideLight = "topbarDivideLight";
		public static string valueBar_front = "valueBar_front";
		public static string valueBar_green = "valueBar_green";
		public static string valueBar_red = "valueBar_red";
		public static string winnerBlueLight = "winnerBlueLight";
	}
}
