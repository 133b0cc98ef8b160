/*
 * Checks that a shop purchase fails with no side effects. It records the gold, opens the shop
 * through the top bar's private gold-plus button, taps the first item and waits for a warning
 * dialog. It then expects a label mentioning cancellation, unchanged gold and no purchase flag.
 */
using System.Reflection;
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
			TopBar topBar = (TopBar)UnityEngine.Object.FindObjectOfType(typeof(TopBar));
			GameSession.Tap(((CommonButton)typeof(TopBar).GetField("m_goldPlus", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(topBar)).touchableObject);
			// Both conditions are awaited because the next line indexes the first ShopItemView,
			// which would throw on an empty array.
			GameSession.StepUntil(() => SceneController.currentType == SceneController.Type.Shop && UnityEngine.Object.FindObjectsOfType<ShopItemView>().Length > 0);
			GameSession.Tap(UnityEngine.Object.FindObjectsOfType<ShopItemView>()[0].touchableObject);
			GameSession.StepUntil(() => DialogManager.GetDialog<WarningDialog>() != null);

			WarningDialog warning = DialogManager.GetDialog<WarningDialog>();
			Assert.Contains(warning.gameObject.GetComponentsInChildren<NativeTextSprite>(true), label => label.text.Contains("canceled"));
			Assert.Equal(gold, UserProfile.Gold);
			Assert.False(UserProfile.isPurchased);
		}
	}
}
