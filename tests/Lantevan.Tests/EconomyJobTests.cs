using System.Linq;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
using Xunit;

public class EconomyJobTests
{
	[Fact]
	public void CollectingACompletedTaskPaysItsAwardAndTakesItOffThePanel()
	{
		using (GameSession.Boot())
		{
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Entry);
			Debug.Log("=====MARK");
			GaragePageController.ToPage(GaragePageController.PageType.Task, false, null);
			for (int i = 0; i < 300; i++) { Engine.Step(); System.Threading.Thread.Sleep(5); }
			Debug.Log("=====STATE page=" + GaragePageController.CurrentPage + " daily=" + TaskController.dailyTask + " main=" + TaskController.mainTask + " cb=" + typeof(TaskController).GetField("onLoadTaskAssetbundle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null) + " panel=" + typeof(TaskController).GetField("_panelObject", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
			GameSession.StepUntil(() => Object.FindObjectOfType(typeof(TaskPanelView)) != null);
			TaskDetail daily = TaskController.dailyTask;
			Assert.True(daily.complete);
			TaskController.CompleteTask(daily);
			GameSession.StepUntil(() => UserProfile.Dollar == 60500);
			Assert.Equal(41, UserProfile.Gold);
			Assert.Null(TaskController.dailyTask);
		}
	}
}
