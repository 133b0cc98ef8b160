using UnityEngine;
using Xunit;

public class PluginTests
{
	public PluginTests()
	{
		Engine.Reset();
	}

	public class Receiver : MonoBehaviour
	{
		public string completed;

		void OnShown(string which)
		{
			completed = which;
		}
	}

	[Fact]
	public void TweenEndsAtItsTargetAndThenSendsOnCompleteToTheGivenObject()
	{
		Engine.frameStep = 0.1f;
		GameObject panel = new GameObject("panel");
		Receiver dialog = new GameObject("dialog").AddComponent<Receiver>();
		iTween.MoveTo(panel, iTween.Hash("position", new Vector3(0f, 100f, -1f), "islocal", true, "time", 0.5f, "delay", 0.2f,
			"easetype", iTween.EaseType.easeOutExpo, "oncomplete", "OnShown", "oncompletetarget", dialog.gameObject, "oncompleteparams", "setting"));

		for (int frame = 0; frame < 6; frame++)
		{
			Engine.Step();
		}
		Assert.Null(dialog.completed);
		Assert.InRange(panel.transform.localPosition.y, 1f, 99.9f);

		Engine.Step();
		Engine.Step();
		Assert.Equal("setting", dialog.completed);
		Assert.Equal(new Vector3(0f, 100f, -1f), panel.transform.localPosition);
		Assert.Empty(panel.GetComponents<iTween>());
	}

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
