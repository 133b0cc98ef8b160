using UnityEngine;
using Xunit;

public class PluginTests
{
	[Fact]
	public void APurchaseFromTheShopEndsUnpaidAndGivesThePlayerNothing()
	{
		using (GameSession.Boot())
		{
			int gold = UserProfile.Gold;
			// The top bar's gold plus opens the shop on its currency page, then an item's tap pays for it.
			ShopController.Load(() => { }, ShopController.Page.Entry, ShopController.Page.Currency);
			GameSession.StepUntil(() => SceneController.currentType == SceneController.Type.Shop);
			ShopController.Pay(ShopController.iapItems[0].Id);
			GameSession.StepUntil(() => DialogManager.GetDialog<WarningDialog>() != null);

			WarningDialog warning = DialogManager.GetDialog<WarningDialog>();
			Assert.Contains(warning.gameObject.GetComponentsInChildren<NativeTextSprite>(true), label => label.text.Contains("canceled"));
			Assert.Equal(gold, UserProfile.Gold);
			Assert.False(UserProfile.isPurchased);
		}
	}
}
