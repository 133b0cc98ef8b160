/*
 * Runs a panel of five boost items that slides in and out. Checking or unchecking an item equips
 * or unequips it through PropsController. UpdateStatus then shows PropsController's running gold
 * and diamond totals and recalculates each unchecked item's status from the balance left over.
 * Show resets PropsController and clears every checkbox before sliding in, so the shared static
 * totals and the checkboxes start out matching. Hide slides the panel out and deactivates it once
 * the tween ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.GameData;

public class DailyRankPropsPanelView : MonoBehaviour {

	public GameObject PrefabDailyRankPropsItem;

	Dictionary<ToolType,DailyRankPropsItemView> m_dailyRankItemDict = new Dictionary<ToolType, DailyRankPropsItemView>();

	[SerializeField]
	private TextureRegion[] iconTextureRegions;

	[SerializeField]
	private CommonButton m_go;

	[SerializeField]
	private NativeTextSprite textDiamond;

	[SerializeField]
	private NativeTextSprite textGold;

	[SerializeField]
	private TouchableObject m_data;


	/// <summary>
	/// Awake reads these arrays by position, so their order must match the order of the ToolType
	/// calls there.
	/// </summary>
	private string[] propsTitle = new string[]{StringConfig.GetString("PropsEnginePerformence"),StringConfig.GetString("PropsNitrousPower"),StringConfig.GetString("PropsNitrousCount"),
		StringConfig.GetString("PropsGrip"),StringConfig.GetString("PropsEnginePower")};
	private string[] propsInfo = new string[]{StringConfig.GetString("PropsEnginePerformence2"),StringConfig.GetString("PropsNitrousPower2"),StringConfig.GetString("PropsNitrousCount2"),
		StringConfig.GetString("PropsGrip2"),StringConfig.GetString("PropsEnginePower2")};

	void Awake(){

		// The call order sets each item's slot and its icon, because CreateDailyRankPropsItem uses
		// the dictionary count as the index, so iconTextureRegions needs at least five entries.
		CreateDailyRankPropsItem(ToolType.ECU,propsTitle[0],propsInfo[0]);
		CreateDailyRankPropsItem(ToolType.NitroCapacity,propsTitle[1],propsInfo[1]);
		CreateDailyRankPropsItem(ToolType.NitroCount,propsTitle[2],propsInfo[2]);
		CreateDailyRankPropsItem(ToolType.Wheel,propsTitle[3],propsInfo[3]);
		CreateDailyRankPropsItem(ToolType.Fuel,propsTitle[4],propsInfo[4]);
		
		m_data.touchableBoundsIsCustomed = true;
		// Gives the help button a custom 60 by 60 touch area centred on it.
		m_data.touchableBoundsRect = new Rect(-30,-30,60,60);
		m_data.SetDownEvent(delegate() {
			// Stops any running scale tween so a press snaps to half size, and the release then
			// bounces back to full size.
			iTween.Stop(m_data.gameObject);
			m_data.transform.localScale = new Vector3(0.5f,0.5f,1);
		});
		
		m_data.SetUpEvent(delegate() {
			iTween.ScaleTo(m_data.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"time",1,"easetype",iTween.EaseType.easeOutElastic));
		});

		m_data.SetClickEvent(delegate() {
			HelpCenter.LoadProps();
		});

	}

	
	void Start ()
	{
		// The panel starts hidden at x 1281, the same off-screen spot that Hide tweens to, and
		// Show slides it to x 0.
		gameObject.SetActive(false);
		transform.localPosition = new Vector3(1281,0,-2);
	}

	public void SetGoEvent(Action action){
		m_go.touchableObject.SetClickEvent(action);
	}

	void CreateDailyRankPropsItem(ToolType toolType,string title,string info){
		ToolInfo item = RacingPropsData.GetToolInfo(toolType);
		// The count taken before Add is the slot index, so the five items land at x -320, -160, 0,
		// 160 and 320.
		int length = m_dailyRankItemDict.Count;
		DailyRankPropsItemView itemView 
			= (Instantiate(PrefabDailyRankPropsItem) as GameObject).GetComponent<DailyRankPropsItemView>();
		itemView.transform.parent = transform;
		itemView.transform.localPosition = new Vector3(-320 + 160 * length,0,-1);
		itemView.SubjectIcon = iconTextureRegions[length];
		itemView.CoinValueText = title;
		itemView.CardDescription = info;
		itemView.SetPrice(item.purchaseType,item.price);
		itemView.IsChecked = false;
		// The closure captures this item's toolType and view, and it toggles based on the checkbox
		// state at click time.
		itemView.SetCheckBoxEvent(delegate {
			if(itemView.IsChecked){
				UnSelectItem(toolType);
			}else{
				SelectItem(toolType);
			}
		});
		m_dailyRankItemDict.Add(toolType,itemView);
	}



	void SelectItem(ToolType toolType){
		m_dailyRankItemDict[toolType].IsChecked = true;
		PropsController.Equip(toolType);

		UpdateStatus();
	}

	void UnSelectItem(ToolType toolType){
		m_dailyRankItemDict[toolType].IsChecked = false;
		PropsController.UnEquip(toolType);
		UpdateStatus();
	}


	void UpdateStatus(){
		segold = PropsController.totalGold;
		sediamond = PropsController.totalDiamond;
		foreach(ToolType toolType in m_dailyRankItemDict.Keys){
			DailyRankPropsItemView item = m_dailyRankItemDict[toolType];
			// Checked items keep their current status, and only unchecked ones are recalculated.
			if(item.IsChecked){continue;}
			// The money left is the balance minus what checked items already cost. For example,
			// 1000 gold with 300 committed leaves 700, so an 800-gold item is passed false as
			// affordable.
			int currentGold = UserProfile.Gold - PropsController.totalGold;
			int currentDiamond = UserProfile.Dollar - PropsController.totalDiamond;
			ToolInfo toolInfo = RacingPropsData.GetToolInfo(toolType);
			// The two nitro items get false as the first SetStatus argument when the map's
			// HazardPunish is 0 or IsPropsInvalid is false. In every other case they fall through
			// to the call that passes true.
			if(toolType == ToolType.NitroCount || toolType == ToolType.NitroCapacity)
			{
				if(WorldMapController.MapData.HazardPunish == 0 || !WorldMapController.IsPropsInvalid)
				{
					if(toolInfo.purchaseType == PurchaseType.Gold){
						m_dailyRankItemDict[toolType].SetStatus(false,toolInfo.price <= currentGold,0);
					
					}else if(toolInfo.purchaseType == PurchaseType.Dollar){
						m_dailyRankItemDict[toolType].SetStatus(false,toolInfo.price <= currentDiamond,0);
					}
					continue;
				}
			}
			
			// Items whose purchase type is neither Gold nor Dollar get no SetStatus call.
			if(toolInfo.purchaseType == PurchaseType.Gold){
				m_dailyRankItemDict[toolType].SetStatus(true,toolInfo.price <= currentGold,0);
				
			}else if(toolInfo.purchaseType == PurchaseType.Dollar){
				m_dailyRankItemDict[toolType].SetStatus(true,toolInfo.price <= currentDiamond,0);
			}
		}
	}

	/// <summary>
	/// These are write-only, and setting one only updates its label text.
	/// </summary>
	public int segold
	{
		set {
			textGold.text = value.ToString();
		}
	}

	public int sediamond{
		set {
			textDiamond.text = value.ToString();
		}
	}

	public void SetHelpEvent(Action action){
		m_data.SetClickEvent(action);
	}

	public void Refresh()
	{
		// This clears the checkboxes and labels but not PropsController, which is why Show calls
		// Reset first.
		foreach (var item in m_dailyRankItemDict.Values) {
			item.IsChecked = false;
		}

		segold = 0;
		sediamond = 0;
	}

	public void Show(){
		PropsController.Reset();
		Refresh();
		gameObject.SetActive(true);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0,0,-2),"islocal",true,"time",0.5));
		UpdateStatus();

	}

	public void Hide(){
		// iTween calls OnHideComplete by name when the move finishes, so renaming that method
		// stops the panel from deactivating.
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(1281,0,-2),"islocal",true,"time",0.5,"oncomplete","OnHideComplete"));
	}

	void OnHideComplete(){
		gameObject.SetActive(false);
	}
}
