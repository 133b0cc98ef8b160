/*
 * Static hub for the garage screen: it holds the selected car part, the player's car profile, a
 * visited friend's car profile and the chosen master index, and raises events when these change.
 * Part upgrades, instant delivery, paint and decal purchases and licence plates mostly follow one
 * path: check the player's gold and dollars, show a NoEnoughDialog or a PriceDialog, then on OK
 * send a network request whose callback copies the server's balances into UserProfile.
 * CurrentCarProfile decides which profile every cost and stat query reads, so the profile and part
 * should be set before those queries. Touch and tutorial events are only relayed to subscribers.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.JallaBex.Protocol.Common;

public static class GarageController
{
	/// <summary>
	/// Part chosen through SelectAssembly; the cost, level, delivery and upgrade methods below all
	/// read it.
	/// </summary>
	private static CarAssembly _currentAssembly;
	private static CarProfile _myCarProfile = null;
	private static CarProfile _friendProfile = null;
	/// <summary>
	/// Sent with upgrade requests and used for the gold cost and the next-level power and gear
	/// previews; UpradeAssembly resets it to 0 for upgrades that do not go through the master page.
	/// </summary>
	private static int _currentMasterIndex;

	public static event Action<CarProfile> delegateOnMyCarChanged;
	public static event Action<CarProfile> delegateOnFriendCarChanged;
	public static event Action<CarAssembly> delegateOnAssemblySelected;
	public static event Action<CarProfile, CarAssembly> delegateOnUpgradeBegin;
	public static event Action<int> delegateOnMasterSelected;

	public static event Action<TouchWrapper> delegateOnScreenDown;
	public static event Action<TouchWrapper> delegateOnScreenMove;
	public static event Action<TouchWrapper> delegateOnScreenUp;

	public static event Action<bool> delegateOnTutorialCommonDialogVisible;
	public static event Action<int> delegateOnAniDoneForTutorial;

	
	public static event Action<Color,int> delegateOnConfirmDesign;

	public static void SelectAssembly(CarAssembly assembly)
	{
		// Stored before the event fires, so handlers that read CurrentAssembly already see the new
		// part.
		_currentAssembly = assembly;
		if (delegateOnAssemblySelected != null)
			delegateOnAssemblySelected(assembly);
	}

	public static CarAssembly CurrentAssembly {
		get {
			return _currentAssembly;
		}
	}

	public static int CurrentAssemblyUpgradeCostByDollor {
		get {
			// The dollar price depends on the part's current level on the profile chosen by
			// CurrentCarProfile.
			return CurrentCarProfile.car_battle_data.GetAssemblyUpgradeCostByDollor(CurrentAssembly, CurrentAssemblyLevel);
			
		}
	}

	public static int CurrentAssemblyUpgradeCostByGold {
		get {
			// The gold price is looked up by the car's collection type, the part and the master
			// index, not by level.
			int cost = UpgradeMasterData.GetGoldCost (CurrentCarProfile.car_battle_data.collectionType, CurrentAssembly, _currentMasterIndex);
			return cost;
		}
	}

	/// <summary>
	/// Starts from Body and scans every enum value with a strict less-than, so ties keep the
	/// earlier pick: with Body 3, Engine 1 and Turbo 1, whichever of Engine and Turbo comes first
	/// in enum order is returned.
	/// </summary>
	public static CarAssembly LowestLevelAssembly {
		get {
			Array values = Enum.GetValues(typeof(CarAssembly));
			CarAssembly assembly = CarAssembly.Body;
			int assemblyLevel = CurrentCarProfile.GetLevel (assembly);
			for (int i = 0; i < values.Length; i++) {
				CarAssembly value = (CarAssembly)(int)values.GetValue(i);
				int level = CurrentCarProfile.GetLevel(value);
				if(level < assemblyLevel)
				{
					assemblyLevel = level;
					assembly = value;
				}
			}
			return assembly;
		}
	}

	public static int CurrentAssemblyLevel {
		get {
			return CurrentCarProfile.GetLevel(_currentAssembly);
		}
	}

	/// <summary>
	/// Finishes a pending upgrade early for gold. Returns false when no delivery exists for this
	/// car and part, or when gold is short. Returns true once the price dialog is shown, before
	/// anything is bought.
	/// </summary>
	public static bool DeliverRightNow()
	{
		CarAssembly assembly = _currentAssembly;
		CarProfile carProfile = CurrentCarProfile;
		UpgradeController.Deliver deliver = UpgradeController.FindDeliver (carProfile.car_profile_id, assembly);
		if (deliver == null) {
			Debug.LogError("Can not find deliver,uuid="+carProfile.car_profile_id+",assembly="+assembly);
			return false;
		}

		// Remaining time times the per-millisecond gold rate, rounded up so a fraction costs a
		// whole coin; 1200 left at 0.002 gives 2.4, which becomes 3.
		int needCost = Mathf.CeilToInt ((float)(deliver.LeftTime * UserProfile.instance.RefreshGoldByMillSecond));

		if (UserProfile.Gold < needCost) {

			ShowNoEnoughGold();
			return false;
		}

		PriceDialog dialog = DialogManager.LoadDialog<PriceDialog> ();

		PriceDialogSetting setting = new PriceDialogSetting ();

		setting.tip = StringConfig.GetString ("textUpgrade");
		setting.title = "titleUpgrade";
		setting.Time = deliver.LeftTime;
		setting.CarrierName = UserProfile.VisibleCarrierName;
		setting.CarrierPath = UserProfile.VisibleCarrierPath;
		setting.goldPrice = needCost;
		setting.okEvent = delegate {

			DialogManager.ShowNetworking();
			// The networking overlay stays up until PickUp calls back.
			UpgradeController.PickUp (deliver, true, delegate {
				DialogManager.HideNetworking();
			});
						
		};

		// A tutorial that listens is told to hide its own dialog now and gets true back through
		// hideEvent when the price dialog closes.
		if (delegateOnTutorialCommonDialogVisible != null) {
			delegateOnTutorialCommonDialogVisible (false);

			setting.hideEvent = delegate {
				delegateOnTutorialCommonDialogVisible (true);
			};
		}

		dialog.Setup (setting);
		dialog.Show ();
			
		return true;
	}

	/// <summary>
	/// Sends the upgrade request. Gold for the master tool is checked before dollars, and the
	/// matching shortfall dialog is shown. Purchase type is always Dollar with the dollar cost.
	/// Returns true as soon as the request is sent; the delivery is recorded only in the callback.
	/// </summary>
	static public bool ConfirmUpgrade()
	{
		CarAssembly currentAssembly = _currentAssembly;
		CarProfile carProfile = CurrentCarProfile;
		int currentAssemblyLevel = carProfile.GetLevel (currentAssembly);

		int dollarCost = carProfile.car_battle_data.GetAssemblyUpgradeCostByDollor (currentAssembly, currentAssemblyLevel);
		// The random grip gain is rolled once and used both in the request and in the stored
		// Deliver.
		float grip = carProfile.RandomValueAddNextLevel (currentAssembly, _currentMasterIndex);
			
		int goldNeed = CurrentAssemblyUpgradeCostByGold;

		PurchaseType purchaseType;
		int value=0;
		purchaseType = PurchaseType.Dollar;
		value = dollarCost;

		if (goldNeed > UserProfile.Gold) {
			ShowNoEnoughGold();
			return false;
		}
			
		if (dollarCost > UserProfile.Dollar) {

			ShowNoEnoughDollar();
			return false;
		}
        DialogManager.ShowNetworking();
		DRNetwork.RequestUpgradeCar (carProfile.car_profile_id, carProfile.car_name, currentAssembly, grip,purchaseType , value,  _currentMasterIndex, delegate(ResponseUpgradeCar response) {
            // Start time is local now plus the server's AcceptTime in milliseconds. The car id is
            // read from CurrentCarProfile again at callback time, while the event receives the
            // profile captured before the request.
            UpgradeController.Deliver deliver = new UpgradeController.Deliver (
				                                   CurrentCarProfile.car_profile_id, 
                                                   currentAssembly, 
                                                   DateTime.Now + TimeSpan.FromMilliseconds(response.Duration.AcceptTime), 
                                                   response.Duration.TotalTimeSpan,
                                                   grip);
            UpgradeController.AddDeliver (deliver);
			UserProfile.Gold = response.Gold;
			UserProfile.Dollar = response.Dollar;


			if(delegateOnUpgradeBegin!=null)
			{
				delegateOnUpgradeBegin(carProfile,currentAssembly);
			}
            DialogManager.HideNetworking();
        });

		// Analytics are logged as soon as the request is sent, with the level the part will reach.
		DataAnalysis.LogUpgradeCar(currentAssembly, currentAssemblyLevel+1);
		if(currentAssembly == CarAssembly.Engine || currentAssembly == CarAssembly.Turbo
		   || currentAssembly == CarAssembly.Intake || currentAssembly == CarAssembly.GearBox)
		{
			// Master tools are logged only for engine, turbo, intake and gearbox from level 3, the
			// same rule UpradeAssembly uses to send those parts to the master page.
			if(currentAssemblyLevel >= 3)
				DataAnalysis.LogMasterTools(_currentMasterIndex);
		}
		return true;
	}

	static void OnConfirmUpgrade()
	{
		ConfirmUpgrade ();
	}

	/// <summary>
	/// Entry point for upgrading the current part. Engine, intake, turbo and gearbox at level 3 or
	/// above open the Master page instead, and the method returns true. Other parts reset the
	/// master index to 0, which raises delegateOnMasterSelected, and show a dollar price dialog.
	/// Returns false only when dollars are short.
	/// </summary>
	static public bool UpradeAssembly()
	{
		if(CurrentAssemblyLevel >= 3 && (_currentAssembly == CarAssembly.Engine || 
		           _currentAssembly == CarAssembly.Intake ||
		           _currentAssembly == CarAssembly.Turbo ||
		           _currentAssembly == CarAssembly.GearBox))
		{
			GaragePageController.ToPage(GaragePageController.PageType.Master, false, null);
			return true;
		}
		else
			CurrentMasterIndex = 0;

		CarAssembly currentAssembly = _currentAssembly;
		CarProfile carProfile = CurrentCarProfile;
		int currentAssemblyLevel = carProfile.GetLevel (currentAssembly);

		int goldCost = carProfile.car_battle_data.GetAssemblyUpgradeCostByGold (currentAssembly, currentAssemblyLevel);
		int dollarCost = carProfile.car_battle_data.GetAssemblyUpgradeCostByDollor (currentAssembly, currentAssemblyLevel);


		int value;
		value = dollarCost;

		if (dollarCost> UserProfile.Dollar) {

			ShowNoEnoughDollar();
			return false;
		}


		PriceDialog dialog = DialogManager.LoadDialog<PriceDialog> ();

		PriceDialogSetting setting = new PriceDialogSetting ();

        setting.tip = StringConfig.GetString("TextUpgradeAssembly");
		setting.title = "titleUpgrade";
		setting.cashPrice = value;

		// On OK, ConfirmUpgrade checks both currencies again and reads the part and level afresh.
		setting.okEvent = OnConfirmUpgrade;

		if (delegateOnTutorialCommonDialogVisible != null) {
			delegateOnTutorialCommonDialogVisible (false);

			setting.hideEvent = delegate {
				delegateOnTutorialCommonDialogVisible (true);
			};
		}

		dialog.Setup (setting);
		dialog.Show ();

		return true;
	}

	/// <summary>
	/// 新的修改涂装
	/// </summary>
	private static void OnConfirmDesign()
	{
		// Returns without any dialog when funds are short; ConfirmDesign shows the shortfall
		// dialog before this is reached.
		if (CustomizeOrderRecoder.ReqGoldPrice > UserProfile.Gold || CustomizeOrderRecoder.ReqDollarPrice > UserProfile.Dollar)return;

		// Built from the pending colour and decal order in CustomizeOrderRecoder; the colour is
		// packed into an int by ColorToInt.
		RequestDesignCar request = new RequestDesignCar ();
		request.ChangeValue = OperatorUtil.ColorToInt (CustomizeOrderRecoder.NewColor);
		request.DecalIndex = (short)CustomizeOrderRecoder.NewDecal;
		request.GoldCost = CustomizeOrderRecoder.ReqGoldPrice;
		request.DollarCost = CustomizeOrderRecoder.ReqDollarPrice;
		request.DecalType = CustomizeOrderRecoder.CoinTypeSecond;
		request.ColorType = CustomizeOrderRecoder.CoinType;
		request.Uid = CurrentCarProfile.car_profile_id;
		request.Version = UserProfile.CarDesignVersion;

		// netword request
		DialogManager.ShowNetworking ();

		// On success, balances come from the server first, then the order is marked done, the new
		// colour and decal are added to the owned lists and listeners are notified. On failure it
		// only logs, so balances and owned lists stay as they were.
		DRNetwork.RequestDesignCar (request, (ResponseDesignCar response) => {
			DialogManager.HideNetworking();
			if(!response.Success)
			{
				Debug.LogError("Save Failed");
				return;	
			}
			
			UserProfile.Gold = response.Gold;
			UserProfile.Dollar = response.Dollar;

			CustomizeOrderRecoder.DoneColorAndDecal();
			
			CurrentCarProfile.AddColorToOwned (CustomizeOrderRecoder.NewColor);
			CurrentCarProfile.AddDecalToOwned (CustomizeOrderRecoder.NewDecal);

			if(delegateOnConfirmDesign!=null)
				delegateOnConfirmDesign(CustomizeOrderRecoder.NewColor,CustomizeOrderRecoder.NewDecal);
		
		});

		// A negative decal index skips decal logging, and a decal or colour the car already has is
		// not logged as a purchase.
		int decalIndex = CustomizeOrderRecoder.NewDecal;
		if(decalIndex >= 0)
		{
			bool contains = CurrentCarProfile.ContainsDecal(decalIndex);

			if(!contains)
			{
				DiscountDecalItem item = DiscountController.FindDecalItem( CustomizeOrderRecoder.NewDecal );
				// With no discount entry, the logged discount factor is 1.
				double discount = item == null ? 1f : item.Percent;
				DataAnalysis.LogBuyDecal(decalIndex, CustomizeOrderRecoder.ExchangeCoinSecond==0, 
					CustomizeOrderRecoder.CoinTypeSecond==PurchaseType.Dollar, discount);
			}
		}

		Color selectedColor = CustomizeOrderRecoder.NewColor;
		bool containsColor = CurrentCarProfile.ContainsColor(selectedColor);
		if(!containsColor)
		{
			DataAnalysis.LogBuyPaint(selectedColor, CustomizeOrderRecoder.ExchangeCoin==0, 
				CustomizeOrderRecoder.CoinType==PurchaseType.Dollar, 1);
		}
	}

	/// <summary>
	/// Gold shortfall takes precedence when picking the dialog's currency. An order that costs
	/// nothing is saved at once without a price dialog.
	/// </summary>
	static public void ConfirmDesign()
	{
		if (CustomizeOrderRecoder.ReqGoldPrice > UserProfile.Gold || CustomizeOrderRecoder.ReqDollarPrice > UserProfile.Dollar) {
			NoEnoughDialog noEnoughDialog = DialogManager.LoadDialog<NoEnoughDialog> ();
			noEnoughDialog.CurrencyType = CustomizeOrderRecoder.ReqGoldPrice > UserProfile.Gold ? PurchaseType.Gold : PurchaseType.Dollar;
			noEnoughDialog.Show ();
			return;
		}
		
		if(CustomizeOrderRecoder.ReqDollarPrice == 0 && CustomizeOrderRecoder.ReqGoldPrice == 0)//nothing to buy
		{
			OnConfirmDesign();
			return;
		}
		
		PriceDialog dialog = DialogManager.LoadDialog <PriceDialog>();
		
		PriceDialogSetting setting = new PriceDialogSetting ();
		// The regular price shown is the charge divided by PriceModify, so a modifier of 0.5 shows
		// double the charge.
		setting.cashPrice = (int)(CustomizeOrderRecoder.ReqDollarPrice / UserProfile.instance.PriceModify);
		setting.goldPrice = (int)(CustomizeOrderRecoder.ReqGoldPrice / UserProfile.instance.PriceModify);
		// The promotion fields carry the amounts actually charged, beside the regular prices
		// above.
		setting.GoldPromotionPrice = CustomizeOrderRecoder.ReqGoldPrice;
		setting.CashPromotionPrice = CustomizeOrderRecoder.ReqDollarPrice;
		setting.tip = StringConfig.GetString ("TextBuyDecalBonus");
		setting.okEvent = OnConfirmDesign;		
		setting.title = "titleBuyCustomizations";
		setting.CarrierName = UserProfile.VisibleCarrierName;
        setting.CarrierPath = UserProfile.VisibleCarrierPath;
		
		dialog.Setup(setting);
		dialog.Show ();
	}

	/// <summary>
	/// Checks the pending order's gold and dollar prices, then shows LicensePrice in gold; OK runs
	/// OnConfirmSavePlate.
	/// </summary>
	public static void SavePlate()
	{
		if (CustomizeOrderRecoder.ReqGoldPrice > UserProfile.Gold || CustomizeOrderRecoder.ReqDollarPrice > UserProfile.Dollar) {
			NoEnoughDialog noEnoughDialog = DialogManager.LoadDialog<NoEnoughDialog> ();
			noEnoughDialog.CurrencyType = CustomizeOrderRecoder.ReqGoldPrice > UserProfile.Gold ? PurchaseType.Gold : PurchaseType.Dollar;
			noEnoughDialog.Show ();
			return;
		}
		
		PriceDialog dialog = DialogManager.LoadDialog <PriceDialog>();
		
		PriceDialogSetting setting = new PriceDialogSetting();
		setting.tip = StringConfig.GetString ("textBuyPlate");
		setting.title = "titleCustomPlate";
		setting.goldPrice = CustomizeOrderRecoder.LicensePrice;
		setting.okEvent = OnConfirmSavePlate;
		
		dialog.Setup(setting);
		dialog.Show ();
	}
	
	static void OnConfirmSavePlate()
	{
		DialogManager.ShowNetworking();

		// Pays in gold at EconomyData.BuyLicenseCost. The callback copies balances, marks the
		// licence order done and leaves the page.
		DRNetwork.RequestDesignPlate( PurchaseType.Gold, 
		                             EconomyData.BuyLicenseCost, 
		                             CurrentCarProfile.car_profile_id, 
		                             CustomizeOrderRecoder.NewLicense, 
		                             (ResponseModifyPlate response)=>{
			DialogManager.HideNetworking();
			UserProfile.Gold = response.Gold;
			UserProfile.Dollar = response.Dollar;
			
			CustomizeOrderRecoder.DoneLicense();
			GaragePageController.Back();
		});
		
		// Logged when the request is sent, not when the response arrives.
		DataAnalysis.LogBuyPlate();
	}

	static void ShowNoEnoughDollar()
	{
		NoEnoughDialog noEnoughDialog = DialogManager.LoadDialog<NoEnoughDialog> ();
		noEnoughDialog.CurrencyType = PurchaseType.Dollar;
		noEnoughDialog.Show ();
	}

	static void ShowNoEnoughGold()
	{
		NoEnoughDialog noEnoughDialog = DialogManager.LoadDialog<NoEnoughDialog> ();
		noEnoughDialog.CurrencyType = PurchaseType.Gold;
		noEnoughDialog.Show ();
	}

	/// <summary>
	/// Assigning a profile equal to the current one raises no event.
	/// </summary>
	public static CarProfile MyCarProfile {
		get {
			return _myCarProfile;
		}
		set {
			if( _myCarProfile != value )
			{
				_myCarProfile = value;
				if(delegateOnMyCarChanged != null)
					delegateOnMyCarChanged(value);
			}
		}
	}

	/// <summary>
	/// Write-only; the friend's profile is read through CurrentCarProfile.
	/// </summary>
	public static CarProfile FriendProfile {
		set {
			if( _friendProfile != value)
			{
				_friendProfile = value;
				if(delegateOnFriendCarChanged != null)
					delegateOnFriendCarChanged(value);
			}
		}
	}

	/// <summary>
	/// Gets the CarProfile showed in App(Garage).
	/// </summary>
	/// <value>The current car profile.</value>
	public static CarProfile CurrentCarProfile {
		get {
			// In the friend-home scene, every cost, level and stat query here reads the friend's
			// car.
			if(SceneController.currentType == SceneController.Type.FriendHome)
			{
				return _friendProfile;
			}
			else
				return _myCarProfile;
		}
	}

	public static int CurrentMasterIndex{
		get{
			return _currentMasterIndex;
		}
		// Unlike the profile setters, this raises the event on every assignment, even when the
		// value is unchanged.
		set{
			_currentMasterIndex = value;
			if(delegateOnMasterSelected != null)
				delegateOnMasterSelected(value);
		}
	}

	/// <summary>
	/// Next the level grip add on.
	/// </summary>
	/// <returns>The level grip add on.</returns>
	/// <param name="assembly">Assembly.</param>
	public static int GetGripAddOnNextLevel(CarAssembly assembly)
	{
		// Grip depends on both the Body and the Tires level, so the display grip is recomputed
		// with one of them raised by one and the current grip is subtracted. A maxed part and any
		// other part give 0.
		if(CurrentCarProfile.isReachedMax (assembly))
			return 0;
		int nextLevel = CurrentCarProfile.GetLevel(assembly) + 1;
		if (assembly == CarAssembly.Body)
			return CurrentCarProfile.GetDisplayGrip(nextLevel, CurrentCarProfile.GetLevel(CarAssembly.Tires)) - CurrentCarProfile.displayGrip;
		else if (assembly == CarAssembly.Tires)
			return CurrentCarProfile.GetDisplayGrip(CurrentCarProfile.GetLevel(CarAssembly.Body), nextLevel) - CurrentCarProfile.displayGrip;
		return 0;
	}

	public static int GetWeightAddOnNextLevel(CarAssembly assembly)
	{
		// Only Body affects weight; the result is the display weight at the next body level minus
		// the current weight.
		if (CurrentCarProfile.isReachedMax(assembly))
			return 0;
		int nextLevel = CurrentCarProfile.GetLevel(assembly) + 1;
		if (assembly == CarAssembly.Body)
		{
			return CurrentCarProfile.GetDisplayWeight(nextLevel) - CurrentCarProfile.displayWeight;
		}
		return 0;
	}

	public static Vector2 GetPowerAddOnNextLevel(CarAssembly assembly)
	{
		// Returns a min and max gain: the next-level power range for the master index minus the
		// current power in both components. Parts other than engine, intake and turbo give zero.
		if(CurrentCarProfile.isReachedMax (assembly))
			return Vector2.zero;
		int nextLevel = CurrentCarProfile.GetLevel(assembly) + 1;
		if(assembly == CarAssembly.Engine)
			return CurrentCarProfile.GetDisplayPowerRangeWithNextEngineLv(_currentMasterIndex) - 
				new Vector2(CurrentCarProfile.displayPower, CurrentCarProfile.displayPower);
		if(assembly == CarAssembly.Intake)
			return CurrentCarProfile.GetDisplayPowerRangeWithNextIntakeLv(_currentMasterIndex) - 
				new Vector2(CurrentCarProfile.displayPower, CurrentCarProfile.displayPower);
		if(assembly == CarAssembly.Turbo)
			return CurrentCarProfile.GetDisplayPowerRangeWithNextTurboLv(_currentMasterIndex) - 
				new Vector2(CurrentCarProfile.displayPower, CurrentCarProfile.displayPower);
		return Vector2.zero;
	}

	public static Vector2 GetGearAddOnNextLevel(CarAssembly assembly)
	{
		// Only the gearbox has a gear gain, computed the same way as power against the current
		// gear.
		if(CurrentCarProfile.isReachedMax (assembly))
			return Vector2.zero;
		int nextLevel = CurrentCarProfile.GetLevel(assembly) + 1;
		if(assembly == CarAssembly.GearBox)
			return CurrentCarProfile.GetDisplayGearRangeWithNextLevel(_currentMasterIndex) - 
				new Vector2(CurrentCarProfile.displayGear, CurrentCarProfile.displayGear);
		return Vector2.zero;
	}

	/// <summary>
	/// Relays the touch to subscribers and does nothing when there are none.
	/// </summary>
	public static void BroadcastTouchDown(TouchWrapper down)
	{
		if(delegateOnScreenDown != null)
			delegateOnScreenDown(down);
	}
	
	public static void BroadcastTouchMove(TouchWrapper move)
	{
		if(delegateOnScreenMove != null)
			delegateOnScreenMove(move);
	}
	
	public static void BroadcastTouchUp(TouchWrapper up)
	{
		if(delegateOnScreenUp != null)
			delegateOnScreenUp(up);
	}

	/// <summary>
	/// The mask is passed to tutorial listeners unchanged.
	/// </summary>
	public static void AniDoneForTutorial(int mask)
	{
		if (delegateOnAniDoneForTutorial != null) {
			delegateOnAniDoneForTutorial (mask);
		}
	}
}
