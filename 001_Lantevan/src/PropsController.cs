/*
 * Keeps a static set of chosen boosts with their running gold and diamond cost, shared by every
 * caller. Equip and UnEquip keep the set and the totals matching by ignoring tools that are
 * already present or already absent. generateInfoAndReset copies the chosen tools into a ToolsInfo
 * and then clears everything.
 */
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.GameData;

public class PropsController   {
	private static HashSet<ToolType> m_toolList = new HashSet<ToolType>();

	private static int m_totalGold = 0;
	private static int m_totalDiamond = 0;
	public static void Equip(ToolType toolType){
		// Equipping a boost that is already in the set does not add its price again.
		if(!m_toolList.Add(toolType))
		{
			return;
		}
		ToolInfo toolInfo = RacingPropsData.GetToolInfo(toolType);
		// A purchase type other than Gold or Dollar still joins the set but adds to neither total.
		if(toolInfo.purchaseType == PurchaseType.Gold){
			m_totalGold += toolInfo.price;
		}else if(toolInfo.purchaseType == PurchaseType.Dollar){
			m_totalDiamond += toolInfo.price;
		}
	}

	public static void UnEquip(ToolType toolType){
		// Without this guard, removing a tool that was never equipped would subtract a price that
		// was never added.
		if(!m_toolList.Contains(toolType))
		{
			return;
		}

		m_toolList.Remove(toolType);
		ToolInfo toolInfo = RacingPropsData.GetToolInfo(toolType);
		if(toolInfo.purchaseType == PurchaseType.Gold){
			m_totalGold -= toolInfo.price;
		}else if(toolInfo.purchaseType == PurchaseType.Dollar){
			m_totalDiamond -= toolInfo.price;
		}
		
	}

	public static void Reset(){
		m_toolList.Clear();
		m_totalDiamond = 0;
		m_totalGold = 0;
	}

	public static ToolsInfo generateInfoAndReset(){
		ToolsInfo toolsInfo = new ToolsInfo();
		foreach (var item in m_toolList) {
			toolsInfo.Add(item);
		}
		// Because of this reset, a second call returns an empty ToolsInfo.
		Reset();
		return toolsInfo;
	}


	public static int totalGold{
		get{ return m_totalGold;}
	}
	public static int totalDiamond{
		get{return m_totalDiamond;}
	}


}
