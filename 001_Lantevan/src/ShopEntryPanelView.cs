/*
 * Builds the shop's entry screen. Awake creates four tiles from a prefab and gives each an image
 * region, a title, a text colour and a click handler. Each click handler moves ShopController to
 * the matching page.
 */
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class ShopEntryPanelView : MonoBehaviour {
	public GameObject PrefabShopEntryItem;
	[SerializeField]
	private TextureRegion[] _regions;
	private List<ShopEntryItemView> _entryItemViews = new List<ShopEntryItemView>();
	/// <summary>
	/// The same index order is shared by _regions, _itemNames, _itemColor and the page mapping in
	/// SelectShopEntryItem, and each must hold at least four entries.
	/// </summary>
	private string[] _itemNames = new string[4] {StringConfig.GetString("ShopEntryTitle1"), StringConfig.GetString("ShopEntryTitle2"),StringConfig.GetString("ShopEntryTitle3"),StringConfig.GetString("ShopEntryTitle4")};
	/// <summary>
	/// The first three titles share one tint and the fourth uses a greener one.
	/// </summary>
	private Color[] _itemColor = new Color[4]{new Color(254.0f/255, 242.0f/255, 176.0f/255), new Color(254.0f/255, 242.0f/255, 176.0f/255), new Color(254.0f/255, 242.0f/255, 176.0f/255), new Color(218.0f/255, 254.0f/255, 176.0f/255)};

	private void Awake () {
		for (int i = 0; i < 4; i ++) {
			CreateShopEntryItem(i);
		}
	}

	private void Start()
	{
		// The Package entry (index 1) is greyed out while the tutorial has not reached End.
		_entryItemViews[1].isEnabled = TutorialController.Step == TutorialController.TutorialStep.End;
	}

	private void CreateShopEntryItem(int i)
	{
		ShopEntryItemView itemView = (Instantiate (PrefabShopEntryItem) as GameObject).GetComponent<ShopEntryItemView> ();
		itemView.transform.parent = this.transform;
		// Tiles sit 200 apart, centred on the panel: x is -300, -100, 100 and 300 for i from 0 to
		// 3.
		itemView.transform.localPosition = new Vector3 (-300 + 200 * i, 0, -1);
		itemView.SetImageRegion (_regions [i]);
		// i is this method's own parameter, so each tile's closure keeps its own index.
		itemView.SetSelectEvent (()=>SelectShopEntryItem(i));
		itemView.valueText.text = _itemNames [i];
		itemView.valueText.textMesh.Color = _itemColor [i];
		_entryItemViews.Add (itemView);
	}
	
	private void SelectShopEntryItem(int i)
	{
		AudioController.PlayButtonClick();
		// Index 0 opens Currency, 1 Package, 2 VIP, and any other index Free.
		if (i == 0) {
			ShopController.ToPage (ShopController.Page.Currency);
		} else if (i == 1) {
			ShopController.ToPage(ShopController.Page.Package);
		} else if (i == 2)
		{
			ShopController.ToPage(ShopController.Page.VIP);
		} else
		{
			ShopController.ToPage(ShopController.Page.Free);
		}
	}
	
	public void Show ()
	{
		gameObject.SetActive (true);
	}
	
	public void Hide ()
	{
		gameObject.SetActive (false);
	}

}
