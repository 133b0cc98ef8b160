using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The garage against the game-server stand-in: the player's car, profile and money shown, and turning its pages.
public class GarageJobTests
{
	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
	}

	static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	static void Click(TouchableObject touchable)
	{
		Field<Func<TouchWrapper, bool>>(touchable, "OnClickHandler")(null);
	}

	[Fact]
	public void TheGarageShowsThePlayersCarProfileAndMoneyAndTurnsPages()
	{
		using (GameSession.Boot())
		{
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Entry && DialogManager.GetDialog<BootstrapLoading>() == null);
			GarageUI ui = Find<GarageUI>();
			TopBar topBar = Field<TopBar>(ui, "topbar_");
			Assert.Equal("60000", Field<NativeTextSprite>(topBar, "m_dollorValue").text);
			Assert.Equal("40", Field<NativeTextSprite>(topBar, "m_goldValue").text);
			GarageUserProfileView profile = Field<GarageUserProfileView>(ui, "userProfileView_");
			GameSession.StepUntil(() => profile.PlayerNameViewer.GetComponent<NativeTextSprite>().text == "Racer");
			CarAssemblyControl car = Find<GarageScene>().displayCar;
			Assert.Equal("car-26-1", Field<CarProfile>(car.GetComponents<GarageDisplayCarBinding>()[0], "profile").car_profile_id);

			// The entry bar's Refit button turns to the refit page and the entry panels slide away; Back returns.
			EntryBottomBarView entryBar = Field<EntryBottomBarView>(ui, "entryBottomBarView_");
			Click(Field<Sprite>(Field<GarageEntryItemView>(entryBar, "vi"), "mBackgroundSprite").touchable);
			Assert.Equal(GaragePageController.PageType.Remodel, GaragePageController.CurrentPage);
			GameSession.StepUntil(() => !entryBar.gameObject.activeSelf);
			Click(Field<CommonButton>(topBar, "m_backButton").touchable);
			Assert.Equal(GaragePageController.PageType.Entry, GaragePageController.CurrentPage);
			Assert.True(entryBar.gameObject.activeSelf);
		}
	}
}
