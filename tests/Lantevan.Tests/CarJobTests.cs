using System;
using System.Collections.Generic;
using GameServer;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
using Xunit;

// The car jobs from the garage against the game-server stand-in: upgrading a part, designing the
// car, changing the main car and buying one at the dealer.
public class CarJobTests : JobTest
{
	// At the dealer: the tab of the car's class, then the car's item in it.
	static void PickAtTheDealer(int carId)
	{
		// The car's collectionType indexes both the dealer's tab array and the collection searched
		// below, so a car is reached through its class's tab.
		CarDataObject car = GameConfig.FindCarByID(carId);
		BoothListTab tab = Field<BoothListTab[]>(Find<BoothBottomList>(), "tabs")[car.collectionType];
		Click(tab.touchableObject);
		// Walks the collection's indices until the car's id turns up; the index found is taken as
		// the position of its item in the tab's itemList.
		int index = 0;
		while (GameConfig.Instance.carOption.FindByIndex((CarDataCollection.Collection)car.collectionType, index).carId != carId)
		{
			index++;
		}
		Click(Field<List<GameObject>>(tab, "itemList")[index].GetComponent<TouchableObject>());
		// The dealer's current car id confirms that the click selected the car.
		Assert.Equal(carId, BoothController.s_CurrentCarId);
	}

	/// <summary>
	/// With zero gold on the server, a tyre upgrade is ordered, and pressing deliver-now must bring
	/// up NoEnoughDialog while the upgrade keeps waiting.
	/// </summary>
	[Fact]
	public void FinishingAnUpgradeNowWithTooLittleGoldOffersGoldAndKeepsWaiting()
	{
		using (GameSession.Boot(state => state.user.gold = 0))
		{
			GameSession.TapTile("LabelRefit");
			GameSession.TapTile("LabelUpgrade");
			// Tapping tiles only starts navigation; the page switch happens over later frames.
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Upgrade);
			GarageUI garage = Find<GarageUI>();
			Click(Field<Dictionary<CarAssembly, GarageSoftKey>>(garage.bottomBar, "_softKeys")[CarAssembly.Tires].touchableObject);
			Click(Field<GarageUpgradeButton>(garage, "upgradeButton_").touchableObject);
			ClickOk<PriceDialog>();
			string car = GarageController.MyCarProfile.car_profile_id;
			// Steps until the order exists as a delivery for this car's tyres, so the deliver
			// button has something to finish.
			GameSession.StepUntil(() => UpgradeController.FindDeliver(car, CarAssembly.Tires) != null);
			Click(Field<DeliverButtonView>(garage, "deliverButton_").touchableObject);
			Assert.True(Shows<NoEnoughDialog>());
			Assert.NotNull(UpgradeController.FindDeliver(car, CarAssembly.Tires));
		}
	}

	// The upgrade page's grip bar shows a body upgrade's gain in green.
	[Fact]
	public void ABodyUpgradeShowsTheGripItAdds()
	{
		using (GameSession.Boot())
		{
			GameSession.TapTile("LabelRefit");
			GameSession.TapTile("LabelUpgrade");
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Upgrade);
			GarageUI garage = Find<GarageUI>();
			Click(Field<Dictionary<CarAssembly, GarageSoftKey>>(garage.bottomBar, "_softKeys")[CarAssembly.Body].touchableObject);
			// The gain text sits on a child named Value under the grip bar's TrendingBack sprite.
			NativeTextSprite gain = Field<Sprite>(garage.attributeWindow.gripItem, "TrendingBack").transform.Find("Value").GetComponent<NativeTextSprite>();
			Assert.Equal(Color.green, gain.textMesh.Color);
			Assert.Equal("2", gain.text);
		}
	}

	/// <summary>
	/// Picks the second colour and decal (index 1) and saves; dollars must fall by 1500 + 2000, so
	/// 10000 before leaves 6500.
	/// </summary>
	[Fact]
	public void ANewColourAndDecalAreBoughtAndKeptOnTheCar()
	{
		using (GameSession.Boot())
		{
			GameSession.TapTile("LabelRefit");
			GameSession.TapTile("LabelCustomize");
			DesignView design = Field<DesignView>(Find<GarageUI>(), "designView_");
			Click(Field<List<DesignColorItemView>>(Field<ColorDesignBox>(design, "colorDesignBox"), "_itemList")[1].touchableObject);
			Click(Field<List<DesignDecalItemView>>(Field<DecalDesignBox>(design, "decalDesignBox"), "_itemList")[1].touchableObject);
			int dollar = UserProfile.Dollar;
			Click(Field<Sprite>(Find<GarageOrderList>(), "spriteBtnSave").touchableObject);
			ClickOk<PriceDialog>();
			CarProfile car = GarageController.MyCarProfile;
			// The order completes over frames; once the decal is on the car, the colour is checked
			// without further waiting.
			GameSession.StepUntil(() => car.ContainsDecal(1));
			Assert.True(car.ContainsColor(new Color(0.1f, 0.1f, 0.12f, 1f)));
			Assert.Equal(dollar - 1500 - 2000, UserProfile.Dollar);
		}
	}

	[Fact]
	public void ANewPlateIsPaidInGold()
	{
		using (GameSession.Boot())
		{
			GameSession.TapTile("LabelRefit");
			GameSession.TapTile("LabelPlates");
			GameSession.StepUntil(() => Find<GarageLicenseDesign>() != null);
			GarageLicenseDesign page = Find<GarageLicenseDesign>();
			// Sets the plate text straight on the input field rather than typing it.
			Field<UITextInput>(page, "uiPlate").mText = "FAST 1";
			int gold = UserProfile.Gold;
			Click(Field<CommonButton>(page, "cbtnSave").touchableObject);
			ClickOk<PriceDialog>();
			GameSession.StepUntil(() => CustomizeOrderRecoder._beOrderedLicense == "FAST 1");
			Assert.Equal(gold - EconomyData.BuyLicenseCost, UserProfile.Gold);
		}
	}

	/// <summary>
	/// The delivery's due time at the server is the boot moment, so the car is handed over without
	/// any tap and leaves the pending list.
	/// </summary>
	[Fact]
	public void ADeliveredCarIsTakenAndPickedInMyCarsAsTheMainCar()
	{
		using (GameSession.Boot(state =>
		{
			CarDeliverInfo deliver = new CarDeliverInfo();
			deliver.CarId = 27;
			state.init.Garage.Delivers.CarInfo[27] = deliver;
			state.carDeliveries[27] = DateTime.UtcNow;
		}))
		{
			GameSession.StepUntil(() => GarageProfile.FindCar(27) != null);
			Assert.False(DeliverController.Contains(27));
			GameSession.StepUntil(() => Shows<CarDeliverDoneDialog>());
			Click(Field<CommonButton>(Find<CarDeliverDoneDialog>(), "m_okButton").touchableObject);
			GameSession.TapTile("LabelGarage");
			GameSession.StepUntil(() => Find<MyCarsWindow>() != null);
			// The tab of the car's class, then the car.
			Click(Field<List<TouchableObject>>(Find<MyCarsWindow>(), "allTabsObject")[GameConfig.FindCarByID(27).collectionType]);
			// Searches every MyCarPage for the one whose items include car 27, since more than one
			// page can exist.
			MyCarPage page = Array.Find(UnityEngine.Object.FindObjectsOfType<MyCarPage>(), p => Field<Dictionary<int, MyCarItem>>(p, "_items").ContainsKey(27));
			Click(Field<Dictionary<int, MyCarItem>>(page, "_items")[27].touchableObject);
			GameSession.StepUntil(() => GarageController.MyCarProfile.car_id == 27);
			// Assert.Same checks that the main car is the garage's own entry, not an equal copy.
			Assert.Same(GarageProfile.FindCar(27), UserProfile.CurrentCar);
		}
	}

	[Fact]
	public void ACarBoughtForDollarsAtTheDealerIsDeliveredAtOnceForGoldAndOwned()
	{
		PlayerState server = null;
		using (GameSession.Boot(state => server = state))
		{
			GameSession.TapTile("LabelDealership");
			GameSession.StepUntil(() => Engine.loadedScene == "carbooth" && Find<SceneLoadingDialog>() == null);
			PickAtTheDealer(27);
			BoothUI ui = Find<BoothUI>();
			// The expected dollars are computed before the click, from the dealer's dollar price
			// for the car.
			int dollar = UserProfile.Dollar - BoothController.DollarPrice(GameConfig.FindCarByID(27));
			Click(ui.m_tBoothBuyButton.buttonDollar.touchableObject);
			GameSession.StepUntil(() => DeliverController.Contains(27));
			Assert.Equal(dollar, UserProfile.Dollar);

			// The price is the time left, so the server's (a moment later) is at most the one shown.
			DeliverButtonView deliverNow = Field<DeliverButtonView>(ui, "m_tDelierButton");
			// Gold is read before the deliver-now click so the payment can be measured as a
			// difference.
			int gold = UserProfile.Gold;
			int price = deliverNow.currencyValue;
			Click(deliverNow.touchableObject);
			GameSession.StepUntil(() => GarageProfile.FindCar(27) != null);
			Assert.False(DeliverController.Contains(27));
			Assert.InRange(gold - UserProfile.Gold, 1, price);
			// After the hand-over the client's gold must match the server's record.
			Assert.Equal(server.user.gold, UserProfile.Gold);
		}
	}

	/// <summary>
	/// A discount of 0.5 must show as "50%", with the sold-out flag hidden.
	/// </summary>
	[Fact]
	public void ACarOnSaleAtTheDealerShowsItsDiscountAndNoSoldOutFlag()
	{
		using (GameSession.Boot(state =>
		{
			DiscountCarItem sale = new DiscountCarItem();
			sale.Discount = 0.5;
			sale.TimeLeft = 3600;
			state.init.DiscountInfo.CarResource[27] = sale;
		}))
		{
			GameSession.TapTile("LabelDealership");
			GameSession.StepUntil(() => Engine.loadedScene == "carbooth" && Find<SceneLoadingDialog>() == null);
			PickAtTheDealer(27);
			SaleLabelView label = Field<SaleLabelView>(Find<BoothUI>().m_tBoothBuyButton, "_saleNumberView");
			Assert.True(label.gameObject.activeInHierarchy);
			Assert.Equal("50%", Field<TextSprite>(label, "m_saleRatio").text);
			Assert.False(Field<Sprite>(label, "m_flagSoldOut").gameObject.activeSelf);
		}
	}

	[Fact]
	public void OfTwoCarsOnTheirWayTheOneFinishedNowIsHandedOverAtItsOwnPrice()
	{
		PlayerState server = null;
		// Starts with 60 gold; both deliver-now payments below are taken from it.
		using (GameSession.Boot(state => { server = state; state.user.gold = 60; }))
		{
			GameSession.TapTile("LabelDealership");
			GameSession.StepUntil(() => Engine.loadedScene == "carbooth" && Find<SceneLoadingDialog>() == null);
			BoothUI ui = Find<BoothUI>();
			foreach (int carId in new[] { 29, 30 })
			{
				PickAtTheDealer(carId);
				Click(ui.m_tBoothBuyButton.buttonDollar.touchableObject);
				// Each order must be pending before the next car is picked.
				GameSession.StepUntil(() => DeliverController.Contains(carId));
			}
			// Car 30 (the one shown) finished now, then car 29: each is the car the server hands over, for its own wait.
			foreach (int carId in new[] { 30, 29 })
			{
				PickAtTheDealer(carId);
				DeliverButtonView deliverNow = Field<DeliverButtonView>(ui, "m_tDelierButton");
				int gold = UserProfile.Gold;
				int price = deliverNow.currencyValue;
				Click(deliverNow.touchableObject);
				GameSession.StepUntil(() => GarageProfile.FindCar(carId) != null);
				Assert.InRange(gold - UserProfile.Gold, 1, price);
				Assert.Equal(server.user.gold, UserProfile.Gold);
				// The server's car behind the new profile id must be this car, not the other one
				// on its way.
				Assert.Equal(carId, server.FindCar(GarageProfile.FindCar(carId).car_profile_id).hardware_id);
				// 29 + 30 - carId gives the other car: 30 gives 29, 29 gives 30. Client and server
				// must agree on whether that car is still pending.
				Assert.Equal(DeliverController.Contains(29 + 30 - carId), server.carDeliveries.ContainsKey(29 + 30 - carId));
			}
			// After both hand-overs the server holds no pending deliveries.
			Assert.Empty(server.carDeliveries);
		}
	}

	[Fact]
	public void FinishingADeliveryInMyCarsWithTooLittleGoldIsRefusedByTheServerAndKeepsWaiting()
	{
		PlayerState server = null;
		using (GameSession.Boot(state =>
		{
			server = state;
			state.user.gold = 0;
			CarDeliverInfo deliver = new CarDeliverInfo();
			deliver.CarId = 27;
			deliver.LeftTime = 60000;
			state.init.Garage.Delivers.CarInfo[27] = deliver;
			// The server's due time a minute ahead keeps the delivery pending, so finishing it
			// costs gold the player lacks.
			state.carDeliveries[27] = DateTime.UtcNow.AddMinutes(1);
		}))
		{
			GameSession.TapTile("LabelGarage");
			GameSession.StepUntil(() => Find<MyCarsWindow>() != null);
			Click(Field<List<TouchableObject>>(Find<MyCarsWindow>(), "allTabsObject")[GameConfig.FindCarByID(27).collectionType]);
			MyCarPage page = Array.Find(UnityEngine.Object.FindObjectsOfType<MyCarPage>(), p => Field<Dictionary<int, MyCarItem>>(p, "_items").ContainsKey(27));
			Click(Field<Dictionary<int, MyCarItem>>(page, "_items")[27].touchableObject);
			ClickOk<PriceDialog>();
			// The warning up with the networking overlay gone means the server's refusal has come
			// back.
			GameSession.StepUntil(() => Shows<WarningDialog>() && !Shows<NetworkingDialog>());
			Assert.True(DeliverController.Contains(27));
			Assert.True(server.carDeliveries.ContainsKey(27));
			// Neither side's gold may change on a refused delivery.
			Assert.Equal(0, UserProfile.Gold);
			Assert.Equal(0, server.user.gold);
		}
	}

	[Fact]
	public void ACarTooDearInGoldIsNotOrdered()
	{
		using (GameSession.Boot())
		{
			GameSession.TapTile("LabelDealership");
			GameSession.StepUntil(() => Engine.loadedScene == "carbooth" && Find<SceneLoadingDialog>() == null);
			PickAtTheDealer(27);
			// Shows is checked right after the click, without stepping, so the gold check happens
			// on the client before any order is sent.
			Click(Find<BoothUI>().m_tBoothBuyButton.buttonGold.touchableObject);
			Assert.True(Shows<NoEnoughDialog>());
			Assert.False(DeliverController.Contains(27));
		}
	}

	[Fact]
	public void APlateTheServerRefusesForWantOfGoldEndsInAWarning()
	{
		using (GameSession.Boot(state => state.user.gold = 0))
		{
			GameSession.TapTile("LabelRefit");
			GameSession.TapTile("LabelPlates");
			GameSession.StepUntil(() => Find<GarageLicenseDesign>() != null);
			GarageLicenseDesign page = Find<GarageLicenseDesign>();
			Field<UITextInput>(page, "uiPlate").mText = "FAST 1";
			Click(Field<CommonButton>(page, "cbtnSave").touchableObject);
			ClickOk<PriceDialog>();
			// The overlay goes (the garage's car load may still hold it a moment).
			GameSession.StepUntil(() => Shows<WarningDialog>() && !Shows<NetworkingDialog>());
			// The refused plate must not be recorded as ordered.
			Assert.NotEqual("FAST 1", CustomizeOrderRecoder._beOrderedLicense);
		}
	}
}
