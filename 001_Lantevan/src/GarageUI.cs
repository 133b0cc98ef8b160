/*
 * Drives the garage screen of a Unity scene. Awake instantiates the top bar, upgrade master view,
 * car stage window and short time counter under this object, wires buttons to static controller
 * calls, and subscribes to static controller events that OnDestroy removes again. Page changes
 * arrive in OnPageChanged, which first hides or unloads the views for the page passed as current
 * and then shows or loads the views for the page passed as from. Upgrade events move the upgrade
 * area between three states: an upgrade button with a dollar price, a sliding delivery countdown
 * with a gold-priced deliver button, or nothing once the assembly is at maximum. Upgrades that
 * finish while their assembly is not on screen are remembered in pendingUpgradeEffects_, and their
 * effect is played when that assembly is next selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class GarageUI : MonoBehaviour
{
	[SerializeField]
	private GameObject topBarPrefab_;
	public GarageBottomBar bottomBar;
	public FriendGaragePanelView friendGaragePanelView;
	public FriendGarageBtns friendGarageButtons;
	public CarAttributeWindow attributeWindow;
	/// <summary>
	/// Looked up in Awake from the child named UpgradeButton rather than assigned in the inspector,
	/// so Awake throws if that child is absent.
	/// </summary>
	private GarageUpgradeButton upgradeButton_;
	private float y = 0.5f;
	private float z = 0.1f;
	private float a1 = 0.2f;
	private TopBar topbar_;
				
	[SerializeField]
	private GameObject timeCounter_;
	[SerializeField]
	private GameObject shortTimeCountPrefab_;
	private ShortTimeCountView shortTimeCount_;
	[SerializeField]
	private DeliverButtonView deliverButton_;
	[SerializeField]
	private DesignView designView_;
	[SerializeField]
	private EntryBottomBarView entryBottomBarView_;
	[SerializeField]
	private GarageUserProfileView userProfileView_;
	[SerializeField]
	private EntryMissionView entryMissionView_;
	[SerializeField]
	private EntryRankView entryRankView_;
	[SerializeField]
	private EntryEventView entryEventView_;
	[SerializeField]
	private EntryChatView entryChatView_;
	[SerializeField]
	private QuabeNoEntry quabeNoButton_;
	[SerializeField]
	private TakePhotoView takePhotoView_;
	[SerializeField]
	private EntryAdView entryAdView_;
	[SerializeField]
	private GameObject upgradeMasterPrefab_;
	
	
	private UpgradeMasterView upgradeMasterView_;
	[SerializeField]
	private GameObject carStagePrefab_;
	private CarStageWindow carStageWindow_;
	/// <summary>
	/// True while the slide-out tween started by HideTimeCounter is running. Together with
	/// timeCounter_.activeSelf it tells ShowTimeCounter and HideTimeCounter whether the counter is
	/// shown, hidden or on its way out.
	/// </summary>
	private bool isTimeCounterHiding_;
	/// <summary>
	/// For each assembly, whether an upgrade finished while that assembly was not on screen, so
	/// that OnAssemblySelected plays the effect when it is next selected. Only the seven assemblies
	/// added in Awake are keys, and the indexer throws for any other value.
	/// </summary>
	private	Dictionary<CarAssembly,bool> pendingUpgradeEffects_ = new Dictionary<CarAssembly, bool>();
	/// <summary>
	/// Static, so the ?? assignments in Awake build these lambdas once, and every GarageUI created
	/// later reuses the same delegate instances.
	/// </summary>
	private static System.Action backAction_;
	private static System.Action upgradeAction_;
	private static System.Action appreciateAction_;

	private void Awake ()
	{
		// Each prefab is instantiated, parented under this object and then given a localPosition.
		// Because the position is set after the parent change, it is relative to this object.
		topbar_ = ((GameObject)(GameObject.Instantiate (topBarPrefab_))).GetComponent<TopBar>();
		topbar_.transform.parent = transform;
		topbar_.transform.localPosition = new Vector3 (0, 205, -100);

		topbar_.SetBackEvent( backAction_ ?? ( backAction_ = () => {
			GaragePageController.Back ();
		}));
				
		upgradeMasterView_ = ((GameObject)(GameObject.Instantiate (upgradeMasterPrefab_))).GetComponent<UpgradeMasterView>();
		upgradeMasterView_.transform.parent = transform;
		upgradeMasterView_.transform.localPosition = new Vector3 (0, 0, -1);

		carStageWindow_ = ((GameObject)(GameObject.Instantiate (carStagePrefab_))).GetComponent<CarStageWindow>();
		carStageWindow_.transform.parent = transform;
		carStageWindow_.transform.localPosition = new Vector3 (885, 355, -10);
		
		// The deliver button is only touchable while the time counter is shown, because
		// ShowTimeCounter and HideTimeCounter toggle its IsTouchEnable.
		deliverButton_.touchableObject.SetClickEvent(()=>{
			GarageController.DeliverRightNow();
		});
		upgradeButton_ = transform.Find ("UpgradeButton").GetComponent<GarageUpgradeButton>();
		upgradeButton_.touchableObject.SetClickEvent( upgradeAction_ ?? ( upgradeAction_ = () => {
			GarageController.UpradeAssembly();
		}));
		
		// The short countdown is nested inside timeCounter_ and slightly enlarged. The container
		// then starts inactive at x = 525, the same position HideTimeCounter slides to, so the
		// first ShowTimeCounter moves it from 525 to 325.
		shortTimeCount_ = ((GameObject)(GameObject.Instantiate (shortTimeCountPrefab_))).GetComponent<ShortTimeCountView>();
		shortTimeCount_.transform.parent = timeCounter_.transform;
		shortTimeCount_.transform.localPosition = new Vector3 (0, 21, 0.5f);
		shortTimeCount_.transform.localScale = new Vector3 (1.045f, 1.045f, 1);
		timeCounter_.transform.localPosition = new Vector3 (525, -10, -1);
		timeCounter_.SetActive (false);


		attributeWindow.OnCreate ();
		// A picked color becomes the car's skin color and the recorded new color. Price type and
		// price are recorded only when checkmarkStatus is false, which
		// GenerateDesignColorSettingList sets for colors the car does not contain.
		designView_.delegateOnColorSelected += delegate(int obj0, ColorDesignBox.ColorItemSetting obj1) {
			GarageController.MyCarProfile.skin_color = obj1.c;
			CustomizeOrderRecoder.NewColor = obj1.c;
			if(obj1.checkmarkStatus==false){
				CustomizeOrderRecoder.CoinType = obj1.PriceType;
				CustomizeOrderRecoder.ExchangeCoin = obj1.ExchangeDiamond;}
		};
		// The decal ID is always recorded, but price data only for decals that are not owned. The
		// ID -1 entry that GenerateDesignDecalSettingList puts first is marked owned, so choosing
		// it records no price.
		designView_.delegateOnDecalSelected += delegate(int obj0, DecalDesignBox.DecalItemSetting obj1) {
			CustomizeOrderRecoder.NewDecal = obj1.DecalID;
			if(obj1.OwnedStatus==false){
				CustomizeOrderRecoder.CoinTypeSecond = obj1.PriceType;
				CustomizeOrderRecoder.ExchangeCoinSecond = obj1.ExchangeDiamond;}
		};
		friendGarageButtons.SetAppreciateEvent(  appreciateAction_ ?? ( appreciateAction_ = () => {
		 	OtherGarageController.PraiseCar ();
		}));
		friendGarageButtons.SetAddFriendEvent(()=>{
			OtherGarageController.AddFriend();
		});
		// Unfriending passes a completion callback, so the add-button animation runs only when
		// OtherGarageController invokes it.
		friendGarageButtons.SetUnFriendEvent( () => {
			OtherGarageController.UnFriend( () => {
				friendGarageButtons.AnimAddButtonToDelete();
			});
		});
		
		// These controller events are static members, so each subscription here needs a matching
		// removal in OnDestroy. Without it, the controllers would keep calling into a destroyed
		// component.
		GaragePageController.delegateOnPageChange += OnPageChanged;
		GarageController.delegateOnAssemblySelected += OnAssemblySelected;
		GarageController.delegateOnUpgradeBegin += OnUpgradeBegin;
		GarageController.delegateOnMyCarChanged += OnDisplayCarChange;
		GarageController.delegateOnFriendCarChanged += OnDisplayCarChange;
		GarageController.delegateOnMasterSelected += OnToolLevelSelect;
		UpgradeController.delegateOnUpgradeDone += OnUpgradeDone;

		userProfileView_.gameObject.AddComponent<GarageUserProfileBinding>();

		OtherGarageController.delegateOnPraiseCountUpdate += OnPraiseCountUpdate;

		// Every assembly starts with no pending effect.
		pendingUpgradeEffects_.Add(CarAssembly.Body,false);
		pendingUpgradeEffects_.Add(CarAssembly.Engine,false);
		pendingUpgradeEffects_.Add(CarAssembly.GearBox,false);
		pendingUpgradeEffects_.Add(CarAssembly.Intake,false);
		pendingUpgradeEffects_.Add(CarAssembly.Nitro,false);
		pendingUpgradeEffects_.Add(CarAssembly.Tires,false);
		pendingUpgradeEffects_.Add(CarAssembly.Turbo,false);
	}
	void OnDestroy(){
		GarageController.delegateOnAssemblySelected -= OnAssemblySelected;
		GarageController.delegateOnUpgradeBegin -= OnUpgradeBegin;
		GaragePageController.delegateOnPageChange -= OnPageChanged;
		GarageController.delegateOnMyCarChanged -= OnDisplayCarChange;
		GarageController.delegateOnFriendCarChanged -= OnDisplayCarChange;
		GarageController.delegateOnMasterSelected -= OnToolLevelSelect;
		UpgradeController.delegateOnUpgradeDone -= OnUpgradeDone;
		OtherGarageController.delegateOnPraiseCountUpdate -= OnPraiseCountUpdate;
	}
	/// <summary>
	/// Applies the player's car once, after Awake has created all the widgets it touches.
	/// </summary>
	void Start(){
		OnDisplayCarChange (GarageController.MyCarProfile);
	}
	/// <summary>
	/// Overwrites the count that UpdateFriendInfoPanel seeds from the car's score.
	/// </summary>
	void OnPraiseCountUpdate(int count){
		friendGarageButtons.number = count;
	}
	/// <summary>
	/// The selected level is ignored, because both refreshes read GarageController state instead.
	/// </summary>
	void OnToolLevelSelect (int value)
	{
		UpdateAttributeValue ();
		UpdateAttributeTrending ();
	}
	/// <summary>
	/// Chooses one of three upgrade-area states for the newly selected assembly: a delivery in
	/// progress, maxed out, or upgradable. Before that, any effect that OnUpgradeDone left pending
	/// for this assembly is played and cleared.
	/// </summary>
	void OnAssemblySelected (CarAssembly assembly)
	{
		CarProfile cp = GarageController.MyCarProfile;
		int newLevel = GarageController.CurrentAssemblyLevel;
		carStageWindow_.stage = newLevel;
		if(pendingUpgradeEffects_[assembly]){
			carStageWindow_.AniUpgradeEffect(newLevel);
			EffectManager.PlayUpgradeEffectAndShake(null);
			pendingUpgradeEffects_[assembly] = false;
		}

		UpdateAttributeValue ();
		UpdateAttributeTrending ();
		
		// A non-null delivery means an upgrade of this assembly is still under way.
		UpgradeController.Deliver deliver = UpgradeController.FindDeliver (cp.car_profile_id, assembly);
		if (deliver != null) {
			AnimUpgradeBtnToTimeCounter();
			// The countdown length is the delivery end time minus the local clock, so an endTime
			// 90 seconds ahead starts a 90-second countdown.
			shortTimeCount_.StartTimeCount(deliver.endTime - DateTime.Now, null);
			deliverButton_.currencyType = PurchaseType.Gold;
			deliverButton_.currencyValue = deliver.price;
			// The closure reads deliver.price each time it is called, so it follows the captured
			// delivery object rather than the value copied into currencyValue.
			deliverButton_.delegateGetPrice = delegate {
				return deliver.price;
			};
			
			// The stage effect targets the level being delivered, one above the current one: at
			// level 3 it animates stage 4.
			carStageWindow_.AniDeliverEffect(1+newLevel);

		} else if (cp.isReachedMax(assembly)) {
			upgradeButton_.Hide();
			HideTimeCounter();
			carStageWindow_.StopDeliverEffect();
			
		} else {
			upgradeButton_.UpgradeType = PurchaseType.Dollar;
			// The dollar cost of going up from the current level, looked up per assembly in the
			// car's battle data.
			upgradeButton_.UpgradePrice = cp.car_battle_data.GetAssemblyUpgradeCostByDollor(assembly,cp.GetLevel(assembly));
			AnimTimeCounterToUpgradeBtn();
			carStageWindow_.StopDeliverEffect();
		}
	}
	/// <summary>
	/// Fills the attribute window from the player's car. Each SetValue gets one display stat plus a
	/// fixed constant, and the engine level is also used as the period shown by tPanelView.
	/// </summary>
	void UpdateAttributeValue ()
	{
		CarProfile cp = GarageController.MyCarProfile;
		CarAssembly value = GarageController.CurrentAssembly;
		
		{
			attributeWindow.powerItem.SetValue (cp.displayPower, 1500);
			attributeWindow.weightItem.SetValue (cp.displayWeight, 50000);
			attributeWindow.gearBoxItem.SetValue (cp.displayGear, 500);
			attributeWindow.gripItem.SetValue (cp.displayGrip, 6500);
			attributeWindow.achievements = (int)cp.car_score;
			attributeWindow.tPanelView.nPeriod = (int)cp.engine_lv;
		}
	}
	/// <summary>
	/// Shows what one more level of the currently selected assembly would add. Grip and weight
	/// gains are single numbers passed as both ends. Power and gear gains come as a Vector2 range
	/// whose x and y are rounded to the nearest int, so (12.4, 17.6) gives 12 to 18.
	/// </summary>
	void UpdateAttributeTrending ()
	{
		CarProfile cp = GarageController.MyCarProfile;
		CarAssembly value = GarageController.CurrentAssembly;

		int gripAddOn = GarageController.GetGripAddOnNextLevel (value);
		int weightAddOn = GarageController.GetWeightAddOnNextLevel (value);
		Vector2 powerAddOn = GarageController.GetPowerAddOnNextLevel (value);
		int pMin = Mathf.RoundToInt (powerAddOn.x);
		int pMax = Mathf.RoundToInt (powerAddOn.y);
		Vector2 gearAddOn = GarageController.GetGearAddOnNextLevel (value);
		int gMin = Mathf.RoundToInt (gearAddOn.x);
		int gMax = Mathf.RoundToInt (gearAddOn.y);

		attributeWindow.gripItem.SetTrending (gripAddOn, gripAddOn);
		attributeWindow.weightItem.SetTrending (weightAddOn, weightAddOn);
		attributeWindow.powerItem.SetTrending (pMin, pMax);
		attributeWindow.gearBoxItem.SetTrending (gMin, gMax);
	}
	/// <summary>
	/// Fills the friend panel from GarageController.MyCarProfile, using the same four stats and
	/// constants as UpdateAttributeValue. The period maximum is engineLevelMaximum + 1, so a
	/// maximum of 9 gives 10 periods.
	/// </summary>
	void UpdateFriendInfoPanel ()
	{
		CarProfile cp = GarageController.MyCarProfile;
		CarAssembly value = GarageController.CurrentAssembly;

		friendGaragePanelView.brake.SetValue (cp.displayPower, 1500);
		friendGaragePanelView.weight.SetValue (cp.displayWeight, 50000);
		friendGaragePanelView.gearbox.SetValue (cp.displayGear, 500);
		friendGaragePanelView.speed.SetValue (cp.displayGrip, 6500);
		friendGaragePanelView.panelImageView.maxValue = cp.car_battle_data.engineLevelMaximum + 1;
		friendGaragePanelView.panelImageView.nPeriod = (int)cp.engine_lv;
		friendGaragePanelView.maxGrip = cp.car_battle_data.maxGrip;
		friendGaragePanelView.maxWeight = cp.car_battle_data.maxWeight;
		friendGaragePanelView.maxPower = cp.car_battle_data.maxPower;
		UserInfo friend = OtherGarageController.userInfo;
		friendGarageButtons.number = (int)cp.car_score;
	}

	/// <summary>
	/// These three helpers keep the upgrade button and the countdown from being shown together. The
	/// max case hides both, and it deactivates the button's object outright instead of calling
	/// Hide.
	/// </summary>
	void AnimUpgradeBtnToTimeCounter(){
		upgradeButton_.Hide();
		ShowTimeCounter ();
	}
	void AnimTimeCounterToUpgradeBtn(){
		HideTimeCounter ();
		upgradeButton_.Show ();
	}
	void AnimTimeCounterToMax(){
		HideTimeCounter ();
		upgradeButton_.gameObject.SetActive (false);
	}

	/// <summary>
	/// Returns early when the counter is already fully shown. If a hide is mid-tween, iTween.Stop
	/// also cancels its DisableTimeCounter callback, and the counter slides back to x = 325 over
	/// 0.3 s after a 0.3 s delay.
	/// </summary>
	void ShowTimeCounter(){
		if (timeCounter_.activeSelf && !isTimeCounterHiding_) {
			return;		
		}
		isTimeCounterHiding_ = false;
		deliverButton_.touchableObject.IsTouchEnable = true;
		timeCounter_.SetActive (true);
		iTween.Stop(timeCounter_);
		iTween.MoveTo (timeCounter_, iTween.Hash("position", new Vector3(325,-10,-1), 
		                                                   "islocal", true,
		                                                   "time", 0.3f,
		                                                   "delay", 0.3f,
		                                                   "easeType", iTween.EaseType.easeOutCubic));
	}
	/// <summary>
	/// Returns early when the counter is already inactive or already on its way out. Touch on the
	/// deliver button is disabled at once, but the counter is deactivated only when the 0.3 s slide
	/// to x = 525 finishes.
	/// </summary>
	void HideTimeCounter(){
		if(! timeCounter_.activeSelf || isTimeCounterHiding_) {
			return;
		}
		isTimeCounterHiding_ = true;
		deliverButton_.touchableObject.IsTouchEnable = false;
		iTween.Stop(timeCounter_);
		// iTween calls DisableTimeCounter by name on this gameObject when the move completes, so
		// renaming that method breaks the hide.
		iTween.MoveTo (timeCounter_, iTween.Hash("position", new Vector3(525,-10,-1), 
		                                                   "islocal", true,
		                                                   "time", 0.3f,
		                                                   "oncompletetarget", gameObject,
		                                                   "oncomplete", "DisableTimeCounter",
		                                                   "easetype", iTween.EaseType.easeInCubic));

	}
	/// <summary>
	/// Completes a hide and clears the flag, so the next ShowTimeCounter passes its early-return
	/// check.
	/// </summary>
	void DisableTimeCounter(){
		timeCounter_.SetActive (false);
		isTimeCounterHiding_ = false;
	}
	/// <summary>
	/// Handles both the player's car and a friend's car changing. The maximum ranges come from the
	/// car passed in, while UpdateAttributeValue reads GarageController.MyCarProfile. Pending
	/// effects are cleared because they referred to the previous car.
	/// </summary>
	void OnDisplayCarChange(CarProfile cp){
		attributeWindow.maxPower = cp.car_battle_data.maxPower;
		attributeWindow.maxWeight = cp.car_battle_data.maxWeight;
		attributeWindow.maxGrip = cp.car_battle_data.maxGrip;
		attributeWindow.tPanelView.maxValue = cp.car_battle_data.engineLevelMaximum + 1;
		attributeWindow.tPanelView.nPeriod = (int)cp.engine_lv;
		UpdateAttributeValue();	
		ResetShowUpgradeEffect();
	}
	void ResetShowUpgradeEffect(){
		pendingUpgradeEffects_ [CarAssembly.Body] = false;
		pendingUpgradeEffects_ [CarAssembly.Engine] = false;
		pendingUpgradeEffects_ [CarAssembly.GearBox] = false;
		pendingUpgradeEffects_ [CarAssembly.Intake] = false;
		pendingUpgradeEffects_ [CarAssembly.Nitro] = false;
		pendingUpgradeEffects_ [CarAssembly.Tires] = false;
		pendingUpgradeEffects_ [CarAssembly.Turbo] = false;
	}
	/// <summary>
	/// Switches straight to the countdown for an upgrade that has just started. It reads the
	/// delivery's end time and price, so FindDeliver must return a delivery for this car and
	/// assembly. The stage effect again targets the current level plus one.
	/// </summary>
	void OnUpgradeBegin (CarProfile cp, CarAssembly assembly){
		AnimUpgradeBtnToTimeCounter();
		UpgradeController.Deliver deliver = UpgradeController.FindDeliver (cp.car_profile_id, assembly);
		shortTimeCount_.StartTimeCount(deliver.endTime - DateTime.Now, null);
		
		deliverButton_.currencyType = PurchaseType.Gold;
		deliverButton_.currencyValue = deliver.price;
		deliverButton_.delegateGetPrice = delegate {
			return deliver.price;
		};
		carStageWindow_.AniDeliverEffect(1+cp.GetLevel(assembly));
		return;
	}
	/// <summary>
	/// Ignores deliveries for cars other than the player's current one, compared by reference.
	/// Outside the Upgrade page, or for an assembly other than the selected one, the effect is only
	/// flagged for OnAssemblySelected to replay later. For the selected assembly on the Upgrade
	/// page, it refreshes level, stats and button at once and plays the effect.
	/// </summary>
	void OnUpgradeDone(UpgradeController.Deliver _deliver){
		CarProfile cp = GarageProfile.FindCarByUUID (_deliver.carUUID);
		CarAssembly assembly = _deliver.assembly;
		if (cp != GarageController.MyCarProfile) {
			return;
		}
		if (GaragePageController.CurrentPage != GaragePageController.PageType.Upgrade) {
			pendingUpgradeEffects_[assembly] = true;
		 	return;
		}

		if(assembly == GarageController.CurrentAssembly){
			int newLevel = cp.GetLevel(assembly);
			carStageWindow_.stage = newLevel;

			UpdateAttributeValue();
			UpdateAttributeTrending();
			
			// The price shown is the cost of the next step from the newly reached level.
			if (!cp.isReachedMax (assembly)) {
				AnimTimeCounterToUpgradeBtn ();
				upgradeButton_.UpgradeType = PurchaseType.Dollar;
				upgradeButton_.UpgradePrice = cp.car_battle_data.GetAssemblyUpgradeCostByDollor(assembly,cp.GetLevel(assembly));
			} else {
				AnimTimeCounterToMax();
			}	
			carStageWindow_.StopDeliverEffect();
			carStageWindow_.AniUpgradeEffect(newLevel);

			EffectManager.PlayUpgradeEffectAndShake(null);
			pendingUpgradeEffects_[assembly] = false;
		}
		else{
			pendingUpgradeEffects_[assembly] = true;
		} 
		return;
		 
	}
	/// <summary>
	/// Yields on whatever EventQueue.PopAndExecute returns, then leaves the NotifyDialogs page only
	/// if the page is still NotifyDialogs.
	/// </summary>
	IEnumerator RoutinePopDialogs(){
		yield return EventQueue.PopAndExecute();
		if (GaragePageController.CurrentPage == GaragePageController.PageType.NotifyDialogs) {
			GaragePageController.Back ();
		}
	}
	/// <summary>
	/// Receives both pages of a transition. Hiding is keyed on current and showing on from. For
	/// example, (Main, Upgrade) hides the attribute window in the Main case, then shows it again in
	/// the Upgrade case along with the button, bottom bar and stage window.
	/// </summary>
	void OnPageChanged (GaragePageController.PageType current, GaragePageController.PageType from)
	{
		switch (current) {
		// Empty has nothing of its own to hide. When from is Master, it only switches the
		// attribute window to its master layout.
		case GaragePageController.PageType.Empty:
			if(from==GaragePageController.PageType.Master){attributeWindow.ShowToMaster();}
			break;
		case GaragePageController.PageType.TakePhoto:
			takePhotoView_.Hide();
			break;
		case GaragePageController.PageType.Setting:
			SettingController.HideSetting();
			break;
		case GaragePageController.PageType.NotifyDialogs:
			break;
		case GaragePageController.PageType.Entry:
			topbar_.displayRankIcon=false;
			entryBottomBarView_.Hide();
			userProfileView_.Hide();
			entryMissionView_.Hide();
			entryRankView_.Hide();
			entryEventView_.Hide();
			entryChatView_.Hide();
			entryAdView_.Hide();
			quabeNoButton_.Hide();
			break;
		case GaragePageController.PageType.Main:
			attributeWindow.Hide ();
			break;
		// The upgrade area is torn down completely. The attribute window goes to its master layout
		// when from is Master and is hidden otherwise.
		case GaragePageController.PageType.Upgrade:
			bottomBar.Hide ();
			upgradeButton_.Hide ();
			HideTimeCounter ();
			if(from==GaragePageController.PageType.Master){attributeWindow.ShowToMaster();}
			else{attributeWindow.Hide ();}
			upgradeMasterView_.Hide();
			carStageWindow_.Hide();
			break;
		case GaragePageController.PageType.MyCar:
			MyCarsController.Unload();
			break;
		case GaragePageController.PageType.DesignColorAndDecal:
			designView_.Hide ();
			break;
		case GaragePageController.PageType.Social:
			SocialController.Unload();
			break;
		case GaragePageController.PageType.ProfileView:
			ProfileViewController.UnloadMyProfileView();
			break;
		case GaragePageController.PageType.ProfileEditor:
			GaragePageController.UnloadProfileEditor();
			break;
		case GaragePageController.PageType.Chat:
			ChatController.UnloadChat();
			break;
		case GaragePageController.PageType.ClubEntry:
			ClubController.UnloadEntry();
			break;
		case GaragePageController.PageType.ClubRank:
			RankingController.Unload();
			break;
		case GaragePageController.PageType.ClubCreate:
			ClubController.UnloadClubCreate();
			break;
		case GaragePageController.PageType.ClubMain:
			if(from==GaragePageController.PageType.ClubEditor){ClubController.HideSocialView();}
			else{ClubController.UnloadMain();}
			break;
		case GaragePageController.PageType.Task:
			TaskController.Unload();
			break;
		case GaragePageController.PageType.Master:
			upgradeMasterView_.Hide();
			break;
		case GaragePageController.PageType.ClubEditor:
			ClubController.HideEditor();
			break;
		case GaragePageController.PageType.PushClaim:
			PushClaimController.UnloadPushDialog();
			break;
		case GaragePageController.PageType.TextClaim:
			PushClaimController.UnloadPushDialog();
			break;
		}

		// The second pass loads or shows what belongs to the page passed as from.
		switch (from) {
		case GaragePageController.PageType.TakePhoto:
			takePhotoView_.Show();
			break;
		// A from of Empty hands control back to SceneController instead of showing a view.
		case GaragePageController.PageType.Empty:
			SceneController.Back();
			break;
		case GaragePageController.PageType.Setting:
			SettingController.ShowSetting();
			break;
		// Starts popping the event queue, and RoutinePopDialogs goes back once it finishes.
		case GaragePageController.PageType.NotifyDialogs:
			StartCoroutine( RoutinePopDialogs() );
			break;
		case GaragePageController.PageType.Entry:
			topbar_.displayRankIcon=true;
			// Entry widgets are shown only when no events are queued or on first login. Otherwise
			// the page is switched next frame to NotifyDialogs.
			if(EventQueue.IsEmpty || UserProfile.firstLogin){
				entryBottomBarView_.Show();
				userProfileView_.ShowUser();
				userProfileView_.Show();
				entryMissionView_.Show();
				entryRankView_.Show();
				entryEventView_.Show();
				entryChatView_.Show();
				quabeNoButton_.Show();
				entryAdView_.Show();
			}
			else{
				GaragePageController.ToPageNextFrame(GaragePageController.PageType.NotifyDialogs,false);
			}
			break;
		case GaragePageController.PageType.Upgrade:
			upgradeButton_.Show ();
			if(current==GaragePageController.PageType.Master){bottomBar.Show(GarageController.CurrentAssembly);}
			else {bottomBar.Show(GarageController.CurrentAssembly);}
			attributeWindow.Show ();
			carStageWindow_.Show();
			break;
		case GaragePageController.PageType.Main:
			attributeWindow.Show ();
			attributeWindow.DisableTrending();
			break;
		case GaragePageController.PageType.MyCar:
			MyCarsController.Load();
			break;
		case GaragePageController.PageType.DesignColorAndDecal:
			designView_.Show (GenerateDesignColorSettingList (), GenerateDesignDecalSettingList ());
			break;
		case GaragePageController.PageType.Friend:
			userProfileView_.ShowFriend();
			friendGaragePanelView.Show();
			UpdateFriendInfoPanel ();
			friendGarageButtons.Show();
			// Praise is offered only on another user's car when that user is not already a friend.
			// The friend state uses the same IsFriend check.
			friendGarageButtons.appreciateButtonIsEnable = (UserProfile.userID != OtherGarageController.userInfo.userId && !SocialController.IsFriend(OtherGarageController.userInfo.userId));
			friendGarageButtons.isFriend = SocialController.IsFriend(OtherGarageController.userInfo.userId);
			break;
		case GaragePageController.PageType.Social:
			SocialController.Load();
			break;
		case GaragePageController.PageType.ProfileView:
			ProfileViewController.LoadMyProfileView(true);
			break;
		case GaragePageController.PageType.ProfileEditor:
			GaragePageController.LoadProfileEditor();
			break;
		case GaragePageController.PageType.Chat:
			ChatController.LoadChat();
			break;
		case GaragePageController.PageType.ClubEntry:
			ClubController.LoadEntry();
			break;
		case GaragePageController.PageType.ClubRank:
			RankingController.Load();
			break;
		case GaragePageController.PageType.ClubCreate:
			ClubController.LoadClubCreate();
			break;
		case GaragePageController.PageType.ClubMain:
			if(current==GaragePageController.PageType.ClubEditor){ClubController.ShowSocialView();}
			else{ClubController.LoadMain();}
			break;
		case GaragePageController.PageType.ClubEditor:
			// Arriving with current Empty, the club main page is loaded and its social view hidden
			// before the editor is shown.
			if(current==GaragePageController.PageType.Empty){ClubController.LoadMain();ClubController.HideSocialView();}
			ClubController.ShowEditor();
			break;
		case GaragePageController.PageType.Task:
			TaskController.Load();
			break;
		case GaragePageController.PageType.Master:
			upgradeMasterView_.Show();
			break;
		case GaragePageController.PageType.PushClaim:
			// Both dialog routines take a completion callback that goes back one page when the
			// dialog ends.
			StartCoroutine(PushClaimController.RoutineShowSaleDialog( () => {
				GaragePageController.Back();
			}));
			break;
		case GaragePageController.PageType.TextClaim:
			StartCoroutine(PushClaimController.RoutineShowTextProclaimDialog( () => {
				GaragePageController.Back();
			}));
			break;
		}

		// The top bar stays hidden for these seven values of from and is shown for every other
		// value.
		if (from == GaragePageController.PageType.Empty ||
			from == GaragePageController.PageType.Setting ||
			from == GaragePageController.PageType.ClubRank||
		    from == GaragePageController.PageType.TakePhoto||
		    from == GaragePageController.PageType.NotifyDialogs ||
		    from == GaragePageController.PageType.PushClaim ||
		    from == GaragePageController.PageType.TextClaim) {
			topbar_.Hide ();
		} else {
			topbar_.Show ();
		}
	}
	/// <summary>
	/// Builds one color entry per available color of the player's car, with the checkmark set when
	/// the car already contains that color. isCostDollar selects Dollar pricing, and anything else
	/// gives Gold.
	/// </summary>
	List<ColorDesignBox.ColorItemSetting> GenerateDesignColorSettingList ()
	{
		CarProfile cp = GarageController.MyCarProfile;
		List<ColorDesignBox.ColorItemSetting> colorsetting = new List<ColorDesignBox.ColorItemSetting>();
		CarDataObject.ColorInfo[] colorsInfo = cp.car_battle_data.avaliableColors;
		for(int i=0;i<colorsInfo.Length;i++){
			ColorDesignBox.ColorItemSetting s = new ColorDesignBox.ColorItemSetting();
			s.c = colorsInfo[i].color;
			s.checkmarkStatus = cp.ContainsColor(colorsInfo[i].color);
			s.PriceType = (colorsInfo[i].isCostDollar==true)?(PurchaseType.Dollar):(PurchaseType.Gold);
			s.ExchangeDiamond = colorsInfo[i].price;
			colorsetting.Add(s);
		}
		return colorsetting;
	}
	/// <summary>
	/// Builds one decal entry per available decal, then inserts an extra entry in front with ID -1,
	/// owned and priced 0. Three available decals therefore give four entries, with the -1 entry at
	/// index 0.
	/// </summary>
	List<DecalDesignBox.DecalItemSetting> GenerateDesignDecalSettingList ()
	{
		CarProfile cp = GarageController.MyCarProfile;
		List<DecalDesignBox.DecalItemSetting> decalsetting = new List<DecalDesignBox.DecalItemSetting>();
		CarDataObject.DecalInfo[] colorsInfo = cp.car_battle_data.avaliableDecals;
		for(int i=0;i<colorsInfo.Length;i++){
			DecalDesignBox.DecalItemSetting s = new DecalDesignBox.DecalItemSetting();
			s.DecalID = colorsInfo[i].decalID;
			s.OwnedStatus = cp.ContainsDecal(colorsInfo[i].decalID);
			s.PriceType = (colorsInfo[i].isCostDollar==true)?(PurchaseType.Dollar):(PurchaseType.Gold);
			s.ExchangeDiamond = colorsInfo[i].price;
			s.HotIndex = colorsInfo[i].bonus;
			// RarityIndex holds the decal's remaining discount time in whole seconds, because the
			// int cast drops the fraction: 125.8 s becomes 125.
			s.RarityIndex =(int)DiscountController.GetRemainTimeOfDecal(s.DecalID).TotalSeconds;
			decalsetting.Add(s);
			DiscountDecalItem d = DiscountController.FindDecalItem(s.DecalID);
			// A decal with no discount item gets a rate of 1.
			if(d!=null){
				s.DiscountRate = d.Percent;
			}else{
				s.DiscountRate =1;
			}
		}
		DecalDesignBox.DecalItemSetting n = new DecalDesignBox.DecalItemSetting();
		n.DecalID = -1;
		n.OwnedStatus=true;
		n.ExchangeDiamond=0;
		decalsetting.Insert(0,n);
		
		return decalsetting;
	}
	/// <summary>
	/// Public hooks that only hide or show the attribute window.
	/// </summary>
	public void MoveOut(){
		attributeWindow.Hide();
	}
	public void MoveIn(){
		attributeWindow.Show();
	}
}
