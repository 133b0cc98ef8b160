using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class CarfixScratchTests
{
	ITestOutputHelper o; public CarfixScratchTests(ITestOutputHelper o) { this.o = o; }
	static object F(object owner, string name) { return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner); }
	static string Path(Transform t) { return t == null ? "" : Path(t.parent) + "/" + t.name; }
	[Fact]
	public void Probe()
	{
		using (GameSession.Boot())
		{
			GarageUI g = (GarageUI)UnityEngine.Object.FindObjectOfType(typeof(GarageUI));
			object dv = F(g, "designView_"); o.WriteLine("dv " + (dv == null));
			Component db = (Component)F(dv, "decalDesignBox"); o.WriteLine("db " + Path(db.transform));
			o.WriteLine("sf " + ((Component)F(db, "_selectedFrame") == null) + " " + (F(db, "_selectedFrame") == null));
			SceneController.ToScene(SceneController.Type.Booth);
			GameSession.StepUntil(() => Engine.loadedScene == "carbooth" && BoothController.s_CurrentCarId >= 0);
			BoothUI ui = (BoothUI)UnityEngine.Object.FindObjectOfType(typeof(BoothUI));
			o.WriteLine("bb " + Path(ui.m_tBoothBuyButton.transform));
			o.WriteLine("yh " + (F(ui.m_tBoothBuyButton, "wordYouHave") == null) + " bd " + (ui.m_tBoothBuyButton.buttonDollar == null) + " bg " + (ui.m_tBoothBuyButton.buttonGold == null)+ " tf " + (F(ui.m_tBoothBuyButton, "textDollarMoney") == null));
		}
	}
}
